/*
 * Provides the base WinForms control for a feature tile with two modes. In run mode its child
 * controls work normally and a Properties menu is offered. In edit mode the tile can be selected,
 * dragged, resized from its bottom-right corner and restyled. Appearance is held as SkinSettings:
 * the Default*SkinSettings properties build sizes and colours from the user settings in
 * FeatureContext, GetSkinSettings and GetSkin capture the current look, and ApplySkinSettings,
 * TrySetSkin and ApplyDefaultSkin write one back. Derived controls supply the feature through
 * GetFeature and the control whose children take font and colour through GetBaseContainer, and
 * must set FeatureContext before any skin or tooltip member is used.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DorraVia.Drasavan.Features
{
    public class UserControlBaseFeature : UserControl
    {
        /// <summary>
        /// Static default looks filled by the static constructor; ApplyDefaultSkin picks one by the
        /// serial device's index, so the four entries serve indices 0 to 3.
        /// </summary>
        public static List<SkinSettings> indexedDefaultSkins;

        protected ContextMenuStrip contextMenuStrip_EditMode;
        private IContainer components;
        private ToolStripMenuItem fontToolStripMenuItem;
        private ToolStripMenuItem colorToolStripMenuItem;
        private EllaVan.Features.UserControls.FeatureContext featureContext;
        protected ToolTip toolTip1;
        private ContextMenuStrip contextMenuStrip_RunMode;
        private ToolStripMenuItem propertiesToolStripMenuItem;
        private Font fontInternal;
        private Color fontColorInternal;



        /// <summary>
        /// Side in pixels of the bottom-right square used both to draw the size grip in OnPaint and
        /// for the resize hit test in WndProc; with a 200x100 client area that square starts at x
        /// 184 and y 84.
        /// </summary>
        const int grab = 16; // for border sizing
        /// <summary>
        /// Mouse-down point in client coordinates; uc_MouseMove measures the drag threshold from it
        /// and keeps it as the fixed grab offset while moving.
        /// </summary>
        Point ucMouseDownLocation;
        /// <summary>
        /// Can only be true while edit mode is on, because the IsSelected setter ANDs the value
        /// with isEditMode.
        /// </summary>
        bool isSelected = false;
        protected bool isEditMode = false;
        /// <summary>
        /// Drag threshold in pixels, set to 8 in the static constructor: the pointer must move more
        /// than this on either axis before the control starts to move.
        /// </summary>
        private static int move_filter;
        /// <summary>
        /// Set once the drag threshold is passed and cleared on a left mouse-up, so small jitter
        /// after a click does not move the control.
        /// </summary>
        bool isMoving = false;

        /// <summary>
        /// The font is set before InitializeComponent. IsEditMode = false then swaps the edit-mode
        /// context menu set by InitializeComponent for the run-mode one and enables the children.
        /// ResizeRedraw repaints on every resize, so the size grip follows the new corner.
        /// </summary>
        public UserControlBaseFeature()
        {
            Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            InitializeComponent();
            IsEditMode = false;

            MouseDown += new MouseEventHandler(uc_MouseDown);
            MouseMove += new MouseEventHandler(uc_MouseMove);
            MouseUp += new MouseEventHandler(uc_MouseUp);

            ResizeRedraw = true;
        }



        /// <summary>
        /// Runs once per type before first use, so indexedDefaultSkins and move_filter are ready
        /// before any instance reads them.
        /// </summary>
        static UserControlBaseFeature()
        {
            indexedDefaultSkins = new List<SkinSettings>();

            // Only BackColor, FontColor and Font are set, which are the three fields
            // ApplyDefaultSkin reads; the font strings are parsed by the Font TypeConverter.
            indexedDefaultSkins.Add(new SkinSettings
            {
                BackColor = Color.FromArgb(78,192,239),
                FontColor = SystemColors.ControlText,
                Font = "Microsoft Sans Serif; 10pt"
            });
            indexedDefaultSkins.Add(new SkinSettings
            {
                BackColor = Color.FromArgb(0, 145, 251),
                FontColor = SystemColors.ControlText,
                Font = "Microsoft Sans Serif; 10pt"
            });
            indexedDefaultSkins.Add(new SkinSettings
            {
                BackColor = Color.FromArgb(243, 146, 0),
                FontColor = SystemColors.ControlText,
                Font = "Microsoft Sans Serif; 10pt"
            });
            indexedDefaultSkins.Add(new SkinSettings
            {
                BackColor = Color.FromArgb(85, 88, 90),
                FontColor = SystemColors.ControlText,
                Font = "Microsoft Sans Serif; 10pt"
            });

            move_filter = 8;
        }

        /// <summary>
        /// Builds a new SkinSettings at (0,0) from the user settings: the two-row size, the colour
        /// assigned to the feature's group and the configured font colour. The font is turned into
        /// a string by the Font TypeConverter so ApplySkinSettings can parse it back. Needs
        /// FeatureContext and GetFeature() to be available.
        /// </summary>
        public SkinSettings Default2RowSkinSettings
        {
            get
            {
                var retSet = new SkinSettings();
                retSet.Location = new Point(0, 0);
                retSet.Width = featureContext.UserSettingsManager.FeatureSettings.Two_Row_Size_Width;
                retSet.Height = featureContext.UserSettingsManager.FeatureSettings.Two_Row_Size_Height;
                retSet.BackColor = featureContext.UserSettingsManager.GroupColors.GetColor(GetFeature().Group);
                retSet.FontColor = featureContext.UserSettingsManager.FeatureSettings.Font_Color;

                TypeConverter fontConverter = TypeDescriptor.GetConverter(typeof(Font));
                retSet.Font = fontConverter.ConvertToString(featureContext.UserSettingsManager.FeatureSettings.Font);
                
                return retSet;
            }
        }

        public SkinSettings Default1RowSkinSettings
        {
            get
            {
                // Each read of Default2RowSkinSettings creates a new object, so overwriting the
                // size here does not affect other callers.
                var retSet = Default2RowSkinSettings;
                retSet.Width = featureContext.UserSettingsManager.FeatureSettings.One_Row_Size_Width;
                retSet.Height = featureContext.UserSettingsManager.FeatureSettings.One_Row_Size_Height;
                return retSet;
            }
        }

        public SkinSettings Default3RowSkinSettings
        {
            get
            {
                // Same pattern as the one-row default: only width and height differ from the
                // two-row settings.
                var retSet = Default2RowSkinSettings;
                retSet.Width = featureContext.UserSettingsManager.FeatureSettings.Three_Row_Size_Width;
                retSet.Height = featureContext.UserSettingsManager.FeatureSettings.Three_Row_Size_Height;
                return retSet;
            }
        }

        public SkinSettings DefaultGaugeSkinSettings
        {
            get
            {
                var retSet = Default2RowSkinSettings;
                retSet.Width = featureContext.UserSettingsManager.FeatureSettings.Gauge_Size_Width;
                retSet.Height = featureContext.UserSettingsManager.FeatureSettings.Gauge_Size_Height;
                return retSet;
            }
        }



        #region Properties
        public EllaVan.Features.UserControls.FeatureContext FeatureContext
        {
            get { return featureContext; }
            protected set { featureContext = value; }
        }

        /// <summary>
        /// Stored apart from Control.Font; the setter pushes the new font onto each direct child of
        /// GetBaseContainer(), not onto this control or deeper descendants.
        /// </summary>
        public Font FontInternal
        {
            get
            {
                return fontInternal;
            }
            set
            {
                fontInternal = value;
                var bcontainer = GetBaseContainer();
                // set font of all child controls
                foreach (Control c in bcontainer.Controls)
                {
                    c.Font = fontInternal;
                }
            }
        }

        /// <summary>
        /// Sets ForeColor on the base container itself and on each of its direct children.
        /// </summary>
        public Color FontColorInternal
        {
            get
            {
                return fontColorInternal;
            }
            set
            {
                fontColorInternal = value;
                var bcontainer = GetBaseContainer();
                bcontainer.ForeColor = fontColorInternal;

                foreach (Control c in bcontainer.Controls)
                {
                    c.ForeColor = fontColorInternal;
                }
            }
        }

        /// <summary>
        /// Selection is shown as a 3D border. OnSelectionChanged fires only when the stored value
        /// actually changes, so selecting an already selected control raises nothing.
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }

            set
            {
                bool oldValue = isSelected;
                isSelected = value && isEditMode;

                if (isSelected)
                {
                    this.BorderStyle = BorderStyle.Fixed3D;
                }
                else
                {
                    this.BorderStyle = BorderStyle.None;
                }

                if (oldValue != isSelected)
                    notifyOnSelectionChanged();
            }
        }

        /// <summary>
        /// Switching mode clears the selection before isEditMode changes, so the IsSelected setter
        /// still sees the old mode. Leaving edit mode therefore removes the border and raises
        /// OnSelectionChanged if the control was selected.
        /// </summary>
        public bool IsEditMode
        {
            get { return isEditMode; }

            set
            {
                if (value == true)
                {
                    this.Cursor = Cursors.SizeAll;
                    if (isEditMode != value)
                    {
                        IsSelected = false;
                        isEditMode = value;
                        this.Refresh();
                    }
                }
                else
                {
                    this.Cursor = Cursors.Default;
                    if (isEditMode != value)
                    {
                        IsSelected = false;
                        isEditMode = value;
                        this.Refresh();
                    }
                }


                // Direct child controls are disabled in edit mode, so their own click handlers do
                // not run while the tile is being arranged; they are re-enabled in run mode.
                foreach (var obj in this.Controls)
                {
                    if (obj is Control)
                    {
                        Control x = (Control)obj;
                        x.Enabled = !value;
                    }
                }

                isEditMode = value;
                // The menu is chosen on every set, even without a change, which is how the
                // constructor's IsEditMode = false installs the run-mode menu.
                if (isEditMode)
                    this.ContextMenuStrip = contextMenuStrip_EditMode;
                else
                    this.ContextMenuStrip = contextMenuStrip_RunMode;
            }
        }

        /// <summary>
        /// Tab-separated lines with the feature's name, id, sub-id and group, then a blank line,
        /// then the serial device name only when a device is attached.
        /// </summary>
        protected string ToolTipString
        {
            get
            {
                string output = "";
                output += "Name: \t\t" + GetFeature().Name + Environment.NewLine;
                output += "Id: \t\t" + GetFeature().Id + Environment.NewLine;
                output += "Sub-Id: \t\t" + GetFeature().SubId + Environment.NewLine;
                output += "Group: \t\t" + GetFeature().Group + Environment.NewLine;
                output += Environment.NewLine;
                if(featureContext.SerialDevice != null)
                {
                    output += "Connection: \t" + featureContext.SerialDevice.Name;
                }
                return output;
            }
        }

        #endregion

        public event EventHandler OnSelectionChanged;
        public event EventHandler OnSkinChanged;

        #region Methods
        /// <summary>
        /// The handler is copied to a local first, so a subscriber removed between the null check
        /// and the call cannot cause a null invocation.
        /// </summary>
        void notifyOnSelectionChanged()
        {
            EventHandler handler = OnSelectionChanged;
            if (handler != null)
            { handler(this, new EventArgs()); }
        }

        void notifyOnSkinChanged()
        {
            EventHandler handler = OnSkinChanged;
            if (handler != null)
            { handler(this, new EventArgs()); }
        }


        /// <summary>
        /// The base versions return null; derived controls override both, because the skin, tooltip
        /// and font code dereference their results.
        /// </summary>
        public virtual Feature GetFeature() { return null; }
        public virtual Control GetBaseContainer() { return null; }


        /// <summary>
        /// Sets the tooltip on this control only; overrides add it to child controls that cover the
        /// surface.
        /// </summary>
        public virtual void UpdateToolTip()
        {
            toolTip1.SetToolTip(this, ToolTipString);
        }
        #endregion


        /// <summary>
        /// Builds the edit-mode menu (Font, Background Color) and the run-mode menu (Properties)
        /// and hooks their click handlers; the edit-mode menu attached here is replaced by the
        /// constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip_EditMode = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.fontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.colorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStrip_RunMode = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip_EditMode.SuspendLayout();
            this.contextMenuStrip_RunMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip_EditMode
            // 
            this.contextMenuStrip_EditMode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fontToolStripMenuItem,
            this.colorToolStripMenuItem});
            this.contextMenuStrip_EditMode.Name = "contextMenuStrip1";
            this.contextMenuStrip_EditMode.Size = new System.Drawing.Size(171, 48);
            // 
            // fontToolStripMenuItem
            // 
            this.fontToolStripMenuItem.Name = "fontToolStripMenuItem";
            this.fontToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.fontToolStripMenuItem.Text = "Font";
            this.fontToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Font_Click);
            // 
            // colorToolStripMenuItem
            // 
            this.colorToolStripMenuItem.Name = "colorToolStripMenuItem";
            this.colorToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.colorToolStripMenuItem.Text = "Background Color";
            this.colorToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_BackColor_Click);
            // 
            // contextMenuStrip_RunMode
            // 
            this.contextMenuStrip_RunMode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.propertiesToolStripMenuItem});
            this.contextMenuStrip_RunMode.Name = "contextMenuStrip_RunMode";
            this.contextMenuStrip_RunMode.Size = new System.Drawing.Size(153, 48);
            // 
            // propertiesToolStripMenuItem
            // 
            this.propertiesToolStripMenuItem.Image = global::EllaVan.Properties.Resources.imgGeneralProperties;
            this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            this.propertiesToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.propertiesToolStripMenuItem.Text = "Properties";
            this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
            // 
            // UserControlBaseFeature
            // 
            this.ContextMenuStrip = this.contextMenuStrip_EditMode;
            this.Name = "UserControlBaseFeature";
            this.contextMenuStrip_EditMode.ResumeLayout(false);
            this.contextMenuStrip_RunMode.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        /// <summary>
        /// In edit mode, draws a size grip in the same grab-sized bottom-right square that WndProc
        /// treats as the resize corner.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (IsEditMode)
            {
                Rectangle rc = new Rectangle(this.ClientSize.Width - grab, this.ClientSize.Height - grab, grab, grab);
                ControlPaint.DrawSizeGrip(e.Graphics, this.BackColor, rc);
            }
        }

        /// <summary>
        /// After default hit testing, a point inside the bottom-right grab square in edit mode is
        /// reported as HTBOTTOMRIGHT, so Windows itself runs the resize drag from that corner.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (IsEditMode && m.Msg == 0x84)
            { // WM_NCHITTEST
                // LParam packs screen coordinates as signed 16-bit values, with X in the low 16
                // bits and Y above them. 0x00C80190 gives X=400, Y=200 before the conversion to
                // client coordinates.
                var pos = this.PointToClient(new Point((short)(m.LParam.ToInt64() & 0xffff), (short)((m.LParam.ToInt64() >> 16) & 0xffff)));
                // With a 200x100 client area, a point at (190, 90) passes both tests and starts a
                // resize, while (190, 50) keeps the default result.
                if (pos.X >= this.ClientSize.Width - grab && pos.Y >= this.ClientSize.Height - grab)
                    m.Result = (IntPtr)17; // HTBOTTOMRIGHT
            }
        }

        /// <summary>
        /// Only left clicks in edit mode record the grab point and select the control; run-mode
        /// clicks leave the selection alone.
        /// </summary>
        private void uc_MouseDown(object sender, MouseEventArgs e)
        {
            if (IsEditMode && e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                ucMouseDownLocation = e.Location;
                IsSelected = true;
            }
        }

        /// <summary>
        /// Moves the control by the pointer's offset from the grab point. e.X is relative to the
        /// control, which has already moved, so the grab point stays under the pointer.
        /// </summary>
        private void uc_MouseMove(object sender, MouseEventArgs e)
        {
            if (sender is UserControlBaseFeature)
            {
                var uc = (UserControlBaseFeature)sender;
                if (uc.IsEditMode && e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    // Example: after a press at (10,10), a move to (19,10) differs by 9 > 8 and
                    // starts the drag, while (18,10) does not.
                    if(!isMoving && (Math.Abs(ucMouseDownLocation.X - e.X) > move_filter || Math.Abs(ucMouseDownLocation.Y - e.Y) > move_filter))
                    {
                        isMoving = true;
                    }

                    if (isMoving)
                    {
                        // With Left 100, grab X 10 and pointer X 15, the new Left is 105.
                        uc.Left = e.X + uc.Left - ucMouseDownLocation.X;
                        uc.Top = e.Y + uc.Top - ucMouseDownLocation.Y;
                        // Raised on each step of the drag, so listeners see every new location.
                        notifyOnSkinChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Ends the drag only for left-button releases in edit mode.
        /// </summary>
        private void uc_MouseUp(object sender, MouseEventArgs e)
        {
            if (sender is UserControlBaseFeature)
            {
                var uc = (UserControlBaseFeature)sender;
                if (uc.IsEditMode && e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    isMoving = false;
                }
            }
        }

        /// <summary>
        /// Seeds the dialog with the current font and colour; Cancel leaves everything unchanged
        /// and raises nothing.
        /// </summary>
        private void ToolStripMenuItem_Font_Click(object sender, EventArgs e)
        {
            FontDialog fd = new FontDialog();
            fd.Font = FontInternal;
            fd.ShowColor = true;
            fd.Color = FontColorInternal;

            if (fd.ShowDialog() == DialogResult.OK)
            {
                FontInternal = fd.Font;
                FontColorInternal = fd.Color;
                this.Invalidate();
                notifyOnSkinChanged();
            }
            fd.Dispose();
        }

        /// <summary>
        /// The colour dialog opens without the current BackColor; on OK only the background
        /// changes.
        /// </summary>
        private void ToolStripMenuItem_BackColor_Click(object sender, EventArgs e)
        {
            ColorDialog cd = new ColorDialog();
            if (cd.ShowDialog() == DialogResult.OK)
            {
                BackColor = cd.Color;
                notifyOnSkinChanged();
            }
            cd.Dispose();
        }




        /// <summary>
        /// Pairs the feature description with the current SkinSettings, so TrySetSkin can later
        /// find the matching control.
        /// </summary>
        public Skin GetSkin()
        {
            Skin skin = new Skin();
            skin.FeatureRoot = new FeatureRootElement();
            skin.FeatureRoot.Feature = GetFeature();

            skin.SettingsRoot = new SkinSettingsRootElement();
            skin.SettingsRoot.Settings = GetSkinSettings();
            return skin;
        }

        /// <summary>
        /// Fills the given object in place with colours, location, size and the font as a converter
        /// string, and returns that same object; GetSkinSettings overrides can call it and then add
        /// their own fields.
        /// </summary>
        public SkinSettings LoadBaseSkinSettings(SkinSettings set)
        {
            set.BackColor = BackColor;
            set.FontColor = FontColorInternal;
            set.Location = Location;
            set.Width = Width;
            set.Height = Height;

            TypeConverter fontConverter = TypeDescriptor.GetConverter(typeof(Font));
            set.Font = fontConverter.ConvertToString(FontInternal);
            return set;
        }

        public virtual SkinSettings GetSkinSettings()
        {
            SkinSettings set = new SkinSettings();
            LoadBaseSkinSettings(set);

            return set;
        }


        /// <summary>
        /// A skin applies only when the feature names match and IdMatch accepts the stored id and
        /// sub-id, and it restores the location too; otherwise nothing changes and false is
        /// returned.
        /// </summary>
        public bool TrySetSkin(Skin skin)
        {
            if (GetFeature().Name == skin.FeatureRoot.Feature.Name && GetFeature().IdMatch(skin.FeatureRoot.Feature.Id, skin.FeatureRoot.Feature.SubId))
            {
                ApplySkinSettings(skin.SettingsRoot.Settings, true);
                return true;
            }
            return false;
        }


        /// <summary>
        /// Reverses LoadBaseSkinSettings: the font string is parsed back with the Font
        /// TypeConverter and pushed to the children before colours and size are set. Passing
        /// setLocation false keeps the current position, as the constructors do for defaults.
        /// </summary>
        public virtual void ApplySkinSettings(SkinSettings settings, bool setLocation = true)
        {
            TypeConverter fontConverter = TypeDescriptor.GetConverter(typeof(Font));

            FontInternal = (Font)fontConverter.ConvertFromString(settings.Font);
            BackColor = settings.BackColor;
            FontColorInternal = settings.FontColor;
            Width = settings.Width;
            Height = settings.Height;

            if (setLocation)
                Location = settings.Location;
        }


        /// <summary>
        /// Changes only font and colours, and only when a serial device is attached and its Index
        /// is a valid position in indexedDefaultSkins (0 to 3 with the four built-in entries);
        /// otherwise the look stays as is. Size and location are kept.
        /// </summary>
        public void ApplyDefaultSkin()
        {
            if(featureContext.SerialDevice != null)
            {
                if(featureContext.SerialDevice.Index >= 0 && featureContext.SerialDevice.Index < indexedDefaultSkins.Count)
                {
                    var set = indexedDefaultSkins[featureContext.SerialDevice.Index];

                    TypeConverter fontConverter = TypeDescriptor.GetConverter(typeof(Font));

                    FontInternal = (Font)fontConverter.ConvertFromString(set.Font);
                    BackColor = set.BackColor;
                    FontColorInternal = set.FontColor;
                }
            }
        }

        /// <summary>
        /// Opens the properties dialog at this control's Right and Bottom values and disposes it
        /// once the modal call returns.
        /// </summary>
        private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var dialog = new EllaVan.Features.UserControls.FeaturePropertiesDialog(this);
            dialog.StartPosition = FormStartPosition.Manual;
            dialog.Location = new Point(this.Right, this.Bottom);
            dialog.ShowDialog(); // blocking call
            dialog.Dispose();
        }
    }
}
