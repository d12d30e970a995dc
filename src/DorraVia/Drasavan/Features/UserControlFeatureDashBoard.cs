/*
 * Hosts a dashboard of feature controls, one per feature and serial device pair, on a scrolling
 * panel, with an edit mode for formatting, aligning, tiling and sizing the selected controls and
 * for saving or loading their skins as XML .skin files. Add picks a control type from the
 * feature's exact runtime type, skips duplicates, and places the control with a two-rectangle
 * layout cursor; it re-lays everything out in group order when the new control breaks that order.
 * ProcessMessage forwards incoming serial messages to the event controls of the matching device.
 * The layout cursor fields are shared state, and initAddLocation must reset them before any full
 * re-layout, as Clear, ReLoad, resizing and the group sort do. The IsEditMode setter switches the
 * back colour, the tool buttons and the context menu, and pushes the mode into every control.
 */
using EllaVan.UserSettings;
using EllaVan.Features.UserControls;
using EllaVan.SerialConnection;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace DorraVia.Drasavan.Features
{
    /// <summary>
    /// All feature controls live directly in panel1.Controls, and the enumeration order of that
    /// collection is the order used for layout, selection lists, skin saving and message
    /// forwarding.
    /// </summary>
    public class UserControlFeatureDashBoard : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Gap in pixels kept between placed controls and between the controls and the panel's top
        /// and left edges.
        /// </summary>
        private static int LocationOffset = 2;

        #region UserSettings_Methods & Properties

        private UserSettingsManager userSettingsManager;
        /// <summary>
        /// Assigning a manager reapplies the dashboard look at once; while the manager is null, the
        /// panel keeps its designer colour.
        /// </summary>
        public UserSettingsManager UserSettingsManager { get { return userSettingsManager; } set { userSettingsManager = value; updateDashboard(); } }

        #endregion

        #region Edit_Methods & Properties

        private bool isEditMode = false;
        /// <summary>
        /// Setting the mode, even to the value it already has, reapplies the look, copies the flag
        /// into every feature control, and only then raises EditStateChanged, so handlers see the
        /// finished state.
        /// </summary>
        public bool IsEditMode { get { return isEditMode; } set { isEditMode = value; updateDashboard(); updateFeatureUserControls(); NotifyEditStateChanged(); } }

        public event EventHandler EditStateChanged;
        /// <summary>
        /// The null-conditional call makes raising with no subscribers a no-op.
        /// </summary>
        protected void NotifyEditStateChanged() { EditStateChanged?.Invoke(this, new EventArgs()); }

        #endregion

        #region UserControls_Methods & Properties

        /// <summary>
        /// Recounted from panel1.Controls on every read; children that are not feature controls are
        /// skipped.
        /// </summary>
        public int SelectedItemsCount { get { int i = 0; foreach (object obj in panel1.Controls) { if (obj is UserControlBaseFeature) { UserControlBaseFeature uc = (UserControlBaseFeature)obj; if (uc.IsSelected) i++; } } return i; } }

        /// <summary>
        /// Builds a new list on every read, in panel1.Controls order, so adding to or removing from
        /// the returned list does not change the panel.
        /// </summary>
        public List<UserControlBaseFeature> UcFeatureList { get { List<UserControlBaseFeature> list = new List<UserControlBaseFeature>();
                foreach (object obj in panel1.Controls) { if (obj is UserControlBaseFeature) { UserControlBaseFeature uc = (UserControlBaseFeature)obj; list.Add(uc); } }
                return list; } }

        #endregion

        #region Skins_Methods & Properties

        /// <summary>
        /// Replaced with a new dialog each time saveSkins has to ask for a file name.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog skinsSaveFileDialog;

        private string skinsFilePath = null;
        /// <summary>
        /// A successful save and a successful open both assign this, and the assignment also marks
        /// the skin as unchanged.
        /// </summary>
        public string SkinsFilePath { get { return skinsFilePath; } set { skinsFilePath = value; SkinHasChanged = false; } }

        private bool skinHasChanged = false;
        /// <summary>
        /// Set by a control's skin-changed event and by a format action that changes at least one
        /// selected control; cleared by Clear and by any assignment of SkinsFilePath.
        /// </summary>
        private bool SkinHasChanged { get { return skinHasChanged; } set { skinHasChanged = value; } }

        #endregion

        #region Features_Methods_And_Properties

        #region Add

        /// <summary>
        /// Subscribed in Add to every feature control's OnSkinChanged.
        /// </summary>
        private void Uc_OnSkinChanged(object sender, EventArgs e) { SkinHasChanged = true; }

        private void Uc_OnSelectionChanged(object sender, EventArgs e) { }

        /// <summary>
        /// Layout cursor for the current row: the free area to the right of the controls already in
        /// the row, with its top at the row's top.
        /// </summary>
        Rectangle newLocationRightRectangle;
        /// <summary>
        /// Free area below the tallest control placed so far; when a control does not fit in the
        /// current row, the next row starts here.
        /// </summary>
        Rectangle newLocationBottomRectangle;

        /// <summary>
        /// Re-lays out every feature control in ascending group order. Unless forced, it first
        /// scans the controls in collection order and only acts when a group number drops. For
        /// example, groups 0, 2, 1 trigger a sort at the third control, while 0, 1, 1, 3 leave the
        /// layout untouched.
        /// </summary>
        private void ReArrangeFeatures(bool force_sort = false)
        {
            bool sort = force_sort;
            int group = 0;
            if (!force_sort)
            {
                foreach (object obj in panel1.Controls)
                {
                    if (obj is UserControlBaseFeature)
                    {
                        UserControlBaseFeature uc = (UserControlBaseFeature)obj;
                        if (group > uc.GetFeature().Group) { sort = true; break; }
                        group = uc.GetFeature().Group;
                    }
                }
            }
            if (sort)
            {
                List<UserControlBaseFeature> list = new List<UserControlBaseFeature>();
                foreach (object obj in panel1.Controls)
                {
                    if (obj is UserControlBaseFeature)
                    {
                        UserControlBaseFeature uc = (UserControlBaseFeature)obj;
                        list.Add(uc);
                    }
                }

                // The cursor is reset so that the re-layout starts again at the top-left corner.
                initAddLocation();
                // Groups are visited from 0 up to 254, and the loop stops early once every
                // collected control has been placed.
                for (group = 0; group < 255 && list.Count > 0; group++)
                {
                    List<UserControlBaseFeature> group_list = list.FindAll(x => x.GetFeature().Group == group);

                    foreach (UserControlBaseFeature uc in group_list)
                    {
                        list.Remove(uc);
                        // Adding a control that is already a child of panel1 moves it to the end
                        // of the collection, so after the loop the collection runs in group order,
                        // which later order checks and enumerations rely on.
                        panel1.Controls.Add(uc);
                        setAddedLocation(uc);
                    }
                }
            }
        }

        /// <summary>
        /// Creates and places a control for the feature on the given device, then keeps the group
        /// order. The new control takes the current edit mode and reports skin and selection
        /// changes back here.
        /// </summary>
        public void Add(FeatureContext FeatureContext, Feature feature)
        {
            UserControlBaseFeature uc = null;
            // A control whose feature matches both Id and SubId, on a device that matches by
            // IdMatch, is already shown, so the call returns without adding anything.
            foreach (object obj in panel1.Controls) { if (obj is UserControlBaseFeature) { UserControlBaseFeature x = (UserControlBaseFeature)obj; if (x.GetFeature().IdMatch(feature.Id, feature.SubId) && FeatureContext.SerialDevice.IdMatch(x.FeatureContext.SerialDevice)) return; } }

            // The comparisons use the exact runtime type, so a subclass of one of these feature
            // types does not match any branch. Enum and Int32 commands go through factories, which
            // choose the concrete control themselves.
            if (feature.GetType() == typeof(Command)) { uc = new UserControlCommand(FeatureContext, (Command)feature); }
            else if (feature.GetType() == typeof(CommandBool)) { uc = new UserControlCommandBool(FeatureContext, (CommandBool)feature); }
            else if (feature.GetType() == typeof(CommandEnum)) { uc = UserControlCommandEnumFactory.Get(FeatureContext, (CommandEnum)feature); }
            else if (feature.GetType() == typeof(CommandInt32)) { uc = UserControlCommandInt32Factory.Get(FeatureContext, (CommandInt32)feature); }
            else if (feature.GetType() == typeof(CommandDouble)) { uc = new UserControlCommandDouble(FeatureContext, (CommandDouble)feature); }
            else if (feature.GetType() == typeof(CommandText)) { uc = new UserControlCommandText(FeatureContext, (CommandText)feature); }
            else if (feature.GetType() == typeof(EventBool)) { uc = new UserControlEventBool(FeatureContext, (EventBool)feature); }
            else if (feature.GetType() == typeof(EventInt32)) { uc = new UserControlEventInt32(FeatureContext, (EventInt32)feature); }
            else if (feature.GetType() == typeof(EventDouble)) { uc = new UserControlEventDouble(FeatureContext, (EventDouble)feature); }
            else if (feature.GetType() == typeof(EventText)) { uc = new UserControlEventText(FeatureContext, (EventText)feature); }

            // For a feature type that matches no branch, uc stays null and the call has no effect.
            if (uc != null)
            {
                panel1.Controls.Add(uc);
                setAddedLocation(uc);
                // The control is placed before it gets the edit flag and the handlers, so the
                // cursor has already moved past it.
                uc.IsEditMode = IsEditMode;

                // A feature named Temp with Id 3 and SubId 1 gets the control name
                // Temp_Id3_SubId1.
                uc.Name = feature.Name + "_Id" + feature.Id + "_SubId" + feature.SubId;

                uc.OnSelectionChanged += Uc_OnSelectionChanged;
                uc.OnSkinChanged += Uc_OnSkinChanged;

                // The call is not forced, so a full re-layout happens only when the new control's
                // group is lower than a group placed before it.
                ReArrangeFeatures();
            }
        }

        #endregion

        #region Process

        /// <summary>
        /// Only children that are UserControlBaseEvent controls receive the message, and only when
        /// their context's serial device matches the sender by IdMatch; other controls ignore it.
        /// </summary>
        public void ProcessMessage(List<byte> msg, SerialDevice device)
        {
            foreach (object obj in panel1.Controls)
            {
                if (obj is UserControlBaseEvent)
                {
                    UserControlBaseEvent uc = (UserControlBaseEvent)obj;
                    if (uc.FeatureContext.SerialDevice.IdMatch(device)) uc.ProcessMessage(msg);
                }
            }
        }

        #endregion

        #region Location_And_Routing

        private void initAddLocation()
        {
            // Both rectangles start as the whole panel minus the offset. For a panel that is 583
            // by 501 pixels, each becomes X 2, Y 2, width 581 and height 499.
            newLocationRightRectangle = new Rectangle(LocationOffset, LocationOffset, panel1.Width - LocationOffset, panel1.Height - LocationOffset);
            newLocationBottomRectangle = new Rectangle(LocationOffset, LocationOffset, panel1.Width - LocationOffset, panel1.Height - LocationOffset);
        }

        /// <summary>
        /// Places one control at the cursor and advances the cursor. Example with offset 2 on a 583
        /// by 501 panel: a 200 by 50 control lands at (2,2), the right area moves to X 204 with
        /// width 379, and the bottom area moves to Y 54. A following 400 by 30 control no longer
        /// fits in width 379, so it starts a new row at (2,54).
        /// </summary>
        private void setAddedLocation(UserControlBaseFeature uc)
        {
            // When the control is wider or taller than the space left in the row, the row area is
            // replaced by the area below, which starts a new row. A control wider than a fresh row
            // is still placed there.
            if (newLocationRightRectangle.Width < uc.Width || newLocationRightRectangle.Height < uc.Height)
            {
                newLocationRightRectangle.X = newLocationBottomRectangle.X;
                newLocationRightRectangle.Y = newLocationBottomRectangle.Y;
                newLocationRightRectangle.Width = newLocationBottomRectangle.Width;
                newLocationRightRectangle.Height = newLocationBottomRectangle.Height;
            }

            uc.Location = newLocationRightRectangle.Location;

            newLocationRightRectangle.X += uc.Width + LocationOffset;
            newLocationRightRectangle.Width -= uc.Width + LocationOffset;
            // The bottom area is pushed down only when this control reaches below it, measured
            // from the row's top plus the gap. This keeps the next row clear of the tallest
            // control in the current row.
            if (uc.Height + LocationOffset > (newLocationBottomRectangle.Y - newLocationRightRectangle.Y))
            {
                newLocationBottomRectangle.Y = newLocationRightRectangle.Y + uc.Height + LocationOffset;
                newLocationBottomRectangle.Height -= uc.Height + LocationOffset;
            }
        }

        /// <summary>
        /// Only in run mode, and only when some control reaches past the panel's width or height,
        /// every control is placed again from the top-left in collection order. Positions arranged
        /// while editing are therefore not changed by a resize.
        /// </summary>
        private void panel1_Resize(object sender, EventArgs e)
        {
            if (!IsEditMode && anyUcHidden())
            {
                initAddLocation();
                foreach (UserControlBaseFeature uc in panel1.Controls) setAddedLocation(uc);
            }
        }

        /// <summary>
        /// Returns true as soon as one control's right or bottom edge lies beyond the panel's
        /// current width or height.
        /// </summary>
        private bool anyUcHidden()
        {
            foreach (UserControlBaseFeature uc in panel1.Controls)
            {
                if (uc.Right > panel1.Width || uc.Bottom > panel1.Height) return true;
            }
            return false;
        }

        #endregion

        #region Message

        /// <summary>
        /// Pushes the dashboard's edit flag into each feature control; used by the IsEditMode
        /// setter.
        /// </summary>
        private void updateFeatureUserControls()
        {
            foreach (object obj in panel1.Controls)
            {
                if (obj is UserControlBaseFeature)
                {
                    UserControlBaseFeature uc = (UserControlBaseFeature)obj;
                    uc.IsEditMode = IsEditMode;
                }
            }
        }

        /// <summary>
        /// Rebuilds every feature control from its context and feature. The old controls are
        /// disposed, so formatting applied only to them is lost. The snapshot must be taken before
        /// Clear, because Clear empties the source collection.
        /// </summary>
        public void ReLoad()
        {
            // The look is refreshed first; the controls are then rebuilt from a snapshot taken in
            // collection order.
            updateDashboard();
            List<UserControlBaseFeature> featureUcs = new List<UserControlBaseFeature>();
            foreach (object obj in panel1.Controls) { if (obj is UserControlBaseFeature) { UserControlBaseFeature x = (UserControlBaseFeature)obj; featureUcs.Add(x); } }
            // After Clear the panel is empty, so Add's duplicate check compares only against
            // controls that have already been rebuilt.
            panel1.Controls.Clear();
            initAddLocation();
            // Each rebuilt control goes through the full Add path again: type choice, placement,
            // naming, handlers and group order.
            foreach (UserControlBaseFeature uc in featureUcs) Add(uc.FeatureContext, uc.GetFeature());
            // The old controls are disposed only after the loop above has read their context and
            // feature.
            foreach (UserControlBaseFeature uc in featureUcs) uc.Dispose();
        }

        /// <summary>
        /// The edit look shows the edit colour, the tool buttons and the context menu with the
        /// select, format, align and skin actions; the run look hides them.
        /// </summary>
        private void updateDashboard()
        {
            // With no settings manager, the back colour is left as it is; the tool buttons and the
            // menu are still switched.
            if (UserSettingsManager != null) panel1.BackColor = IsEditMode ? userSettingsManager.DashboardSetting.BackColor_Edit : userSettingsManager.DashboardSetting.BackColor_Running;
            flowLayoutPanelToolBtns.Visible = IsEditMode;
            panel1.ContextMenuStrip = IsEditMode ? contextMenuStrip1 : null;
        }

        private void removeAllToolStripMenuItem_Click(object sender, EventArgs e) { Clear(); }

        /// <summary>
        /// Removes and disposes every feature control bound to the given device, then closes the
        /// gaps.
        /// </summary>
        public void Remove(SerialDevice serial_device)
        {
            // The loop runs backwards because each removal shifts the indices of the later
            // children.
            for (int i = panel1.Controls.Count - 1; i >= 0; i--)
            {
                UserControlBaseFeature uc = (UserControlBaseFeature)panel1.Controls[i];
                if (uc.FeatureContext.SerialDevice.IdMatch(serial_device)) { panel1.Controls.Remove(uc); uc.Dispose(); }
            }
            // Removing controls never lowers a group after a higher one, so the unforced check
            // would find nothing to do; the re-layout is forced so the remaining controls move up
            // into the freed space.
            ReArrangeFeatures(true);
        }
        /// <summary>
        /// Also resets the layout cursor, so the next Add starts at the top-left. The changed-skin
        /// flag is cleared because nothing is left to save. The removed controls are disposed.
        /// </summary>
        public void Clear() { List<Control> removed = panel1.Controls.Cast<Control>().ToList(); panel1.Controls.Clear(); removed.ForEach(c => c.Dispose()); initAddLocation(); SkinHasChanged = false; }

        /// <summary>
        /// A click on the panel itself, outside any child control, deselects every feature control.
        /// </summary>
        private void panel1_Click(object sender, EventArgs e) { foreach (object obj in panel1.Controls) { if (obj is UserControlBaseFeature) { UserControlBaseFeature uc = (UserControlBaseFeature)obj; uc.IsSelected = false; } } }
        private void panel1_DoubleClick(object sender, EventArgs e) { }

        private void fontColorToolStripMenuItem_Click(object sender, EventArgs e) { formatFontColor(); }

        /// <summary>
        /// Cancelling the dialog changes nothing. The chosen colour goes to FontColorInternal of
        /// each selected control, and the skin is marked changed only if at least one control was
        /// selected.
        /// </summary>
        private void formatFontColor() { ColorDialog cd = new ColorDialog();
            if (cd.ShowDialog() == DialogResult.OK) { foreach (object obj in panel1.Controls) { if (obj is UserControlBaseFeature) { UserControlBaseFeature uc = (UserControlBaseFeature)obj; if (uc.IsSelected) { uc.FontColorInternal = cd.Color; SkinHasChanged = true; } } } }
        }

        private void fontToolStripMenuItem_Click(object sender, EventArgs e) { formatFont(); }

        /// <summary>
        /// Same pattern as formatFontColor, applying the chosen font through FontInternal.
        /// </summary>
        private void formatFont() { FontDialog fd = new FontDialog();
            if (fd.ShowDialog() == DialogResult.OK) { foreach (object obj in panel1.Controls) { if (obj is UserControlBaseFeature) { UserControlBaseFeature uc = (UserControlBaseFeature)obj; if (uc.IsSelected) { uc.FontInternal = fd.Font; SkinHasChanged = true; } } } }
        }

        private void backgroundColorToolStripMenuItem_Click(object sender, EventArgs e) { formatBackgroundColor(); }

        /// <summary>
        /// Same pattern as formatFontColor, but it sets the control's own BackColor.
        /// </summary>
        private void formatBackgroundColor() { ColorDialog cd = new ColorDialog();
            if (cd.ShowDialog() == DialogResult.OK) { foreach (object obj in panel1.Controls) { if (obj is UserControlBaseFeature) { UserControlBaseFeature uc = (UserControlBaseFeature)obj; if (uc.IsSelected) { uc.BackColor = cd.Color; SkinHasChanged = true; } } } }
        }

        /// <summary>
        /// Marks every feature control as selected, so that the format, align, tile and size
        /// actions apply to all of them.
        /// </summary>
        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e) { foreach (object obj in panel1.Controls) { if (obj is UserControlBaseFeature) { UserControlBaseFeature uc = (UserControlBaseFeature)obj; uc.IsSelected = true; } } }

        /// <summary>
        /// Collects one skin from each feature control, in collection order, and writes them to the
        /// current file when that file still exists; otherwise it asks for a file.
        /// </summary>
        private void saveSkinToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SkinList skins = new SkinList();
            foreach (object obj in panel1.Controls)
            {
                if(obj is UserControlBaseFeature)
                {
                    UserControlBaseFeature uc = (UserControlBaseFeature)obj;
                    skins.Skins.Add(uc.GetSkin());
                }
            }
            saveSkins(skins);
        }
        /// <summary>
        /// Collects the skins like Save, but it always asks for a file name.
        /// </summary>
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SkinList skins = new SkinList();
            foreach (object obj in panel1.Controls)
            {
                if (obj is UserControlBaseFeature)
                {
                    UserControlBaseFeature uc = (UserControlBaseFeature)obj;
                    skins.Skins.Add(uc.GetSkin());
                }
            }
            saveSkins(skins, true);
        }

        /// <summary>
        /// Applies a loaded skin file. A cancelled dialog or a file that cannot be read leaves
        /// every control unchanged.
        /// </summary>
        private void openSkinToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SkinList skins;
            if(tryFileOpenSkins(out skins))
            {
                foreach (object obj in panel1.Controls)
                {
                    if (obj is UserControlBaseFeature)
                    {
                        UserControlBaseFeature uc = (UserControlBaseFeature)obj;
                        foreach (Skin s in skins.Skins)
                        {
                            // Each control is offered every skin in the file, in file order;
                            // whether a skin applies to that control is decided by TrySetSkin.
                            uc.TrySetSkin(s);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reuses the current skin file (the last one saved or opened) silently, but only while
        /// that file still exists. Save As, a first save, or a missing file opens the dialog again.
        /// Cancelling the dialog writes nothing. Errors are shown in a message box, not thrown.
        /// </summary>
        private void saveSkins(SkinList skins, bool saveAs = false)
        {
            try
            {
                // The silent path is taken only when a path is known, Save As was not requested,
                // and the file is still on disk.
                if (SkinsFilePath == null || saveAs || !System.IO.File.Exists(SkinsFilePath))
                {
                    skinsSaveFileDialog = new System.Windows.Forms.SaveFileDialog() { Filter = "Skins Files|*.skin" };
                    if (skinsSaveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        saveSkinsToFile(skins, skinsSaveFileDialog.FileName);
                    }
                }
                else
                {
                    saveSkinsToFile(skins, SkinsFilePath);
                }
            }
            catch (Exception ex)
            { MessageBox.Show("Exception: " + ex.Message + Environment.NewLine); }
        }

        /// <summary>
        /// Returns false on a cancelled dialog, on a failed read and on an exception. SkinsFilePath
        /// changes only after a successful read.
        /// </summary>
        private bool tryFileOpenSkins(out SkinList skins)
        {
            skins = null;
            try
            {
                OpenFileDialog ofd = new OpenFileDialog() { Filter = "Skins Files|*.skin" };
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    if (tryOpenSkins(ofd.FileName, out skins))
                    {
                        // Remembering the opened file lets a later Save write back to it without
                        // asking.
                        SkinsFilePath = ofd.FileName;
                        return true;
                    }
                }
            }
            catch (Exception ex)
            { MessageBox.Show("Exception: " + ex.Message + Environment.NewLine); }
            return false;
        }

        /// <summary>
        /// Serializes the skin list to an XML string in memory. On failure it shows the error and
        /// returns an empty string.
        /// </summary>
        private string skinsToXml(SkinList skins)
        {
            string s = "";
            try
            {
                XmlSerializer xmlserializer = new XmlSerializer(skins.GetType());
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                // UTF8Encoding(false) writes no byte order mark, so the decoded string does not
                // start with one.
                using (XmlTextWriter xmlWriter = new XmlTextWriter(ms, new System.Text.UTF8Encoding(false)))
                {
                    xmlserializer.Serialize(xmlWriter, skins);
                }
                // The buffer is read after the using block has flushed and closed the writer;
                // MemoryStream.ToArray still works on a closed stream.
                s = System.Text.Encoding.UTF8.GetString(ms.ToArray());
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null) MessageBox.Show("Exception: " + ex.Message + Environment.NewLine + "Inner Exception: " + ex.InnerException.Message);
                else MessageBox.Show("Exception: " + ex.Message + Environment.NewLine);
            }
            return s;
        }

        /// <summary>
        /// Writes the skin list as XML to the given path, overwriting any existing file, and
        /// handles its own errors, so the catch in saveSkins does not see them.
        /// </summary>
        private void saveSkinsToFile(SkinList skins, string file_path)
        {
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(skins.GetType());
                using (System.IO.TextWriter tw = new System.IO.StreamWriter(file_path, false, System.Text.Encoding.UTF8))
                {
                    xmlSerializer.Serialize(tw, skins);
                }
                // This runs only after a complete write, so a failed save neither changes the
                // current file nor clears the changed-skin flag.
                SkinsFilePath = file_path;
            }
            catch (Exception ex)
            {
                // XmlSerializer wraps most failures in an outer exception, so the inner message is
                // shown too when there is one.
                if (ex.InnerException != null) MessageBox.Show("Exception: " + ex.Message + Environment.NewLine + "Inner Exception: " + ex.InnerException.Message);
                else MessageBox.Show("Exception: " + ex.Message + Environment.NewLine);
            }
        }

        /// <summary>
        /// Parses XML text into a skin list. Null text is read as empty text, which fails to
        /// deserialize, so the method shows the error and returns false.
        /// </summary>
        private bool tryXmlToSkins(string txt, out SkinList skins)
        {
            skins = null;
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(SkinList));
                using (System.IO.MemoryStream cms = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(txt ?? "")))
                using (System.IO.StreamReader reader = new System.IO.StreamReader(cms))
                {
                    object o = ser.Deserialize(reader);
                    if (o is SkinList)
                    {
                        skins = (SkinList)o;
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null) MessageBox.Show("Exception: " + ex.Message + Environment.NewLine + "Inner Exception: " + ex.InnerException.Message);
                else MessageBox.Show("Exception: " + ex.Message + Environment.NewLine);
            }
            return false;
        }
        /// <summary>
        /// Reads a skin file as UTF-8 XML. It returns true only when the root object deserializes
        /// as a SkinList, and reports any failure in a message box.
        /// </summary>
        private bool tryOpenSkins(string file_path, out SkinList skins)
        {
            skins = null;
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(SkinList));
                using (System.IO.StreamReader reader = new System.IO.StreamReader(file_path, System.Text.Encoding.UTF8))
                {
                    object o = ser.Deserialize(reader);
                    if (o is SkinList)
                    {
                        skins = (SkinList)o;
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null) MessageBox.Show("Exception: " + ex.Message + Environment.NewLine + "Inner Exception: " + ex.InnerException.Message);
                else MessageBox.Show("Exception: " + ex.Message + Environment.NewLine);
            }
            return false;
        }

        #endregion

        #region Operate_Functions

        /// <summary>
        /// Returns the selected feature controls in collection order; the list is empty when
        /// nothing is selected.
        /// </summary>
        private List<UserControlBaseFeature> GetSelected()
        {
            List<UserControlBaseFeature> selected = new List<UserControlBaseFeature>();

            foreach (object obj in panel1.Controls)
            {
                if (obj is UserControlBaseFeature)
                {
                    UserControlBaseFeature uc = (UserControlBaseFeature)obj;
                    if (uc.IsSelected) selected.Add(uc);
                }
            }

            return selected;
        }

        /// <summary>
        /// Every align and size helper does nothing for an empty list. This one moves each control
        /// up or down to the smallest Top among them.
        /// </summary>
        private void AlignTop(List<UserControlBaseFeature> features)
        {
            if (features.Any())
            {
                int top = features.Min(x => x.Top);
                features.ForEach(x => x.Top = top);
            }
        }

        /// <summary>
        /// Lines up the bottom edges on the lowest one. Example: tops 10 and 40 with heights 20 and
        /// 30 give bottoms 30 and 70, so the tops become 50 and 40.
        /// </summary>
        private void AlignBottom(List<UserControlBaseFeature> features)
        {
            if (features.Any())
            {
                int bottom = features.Max(x => x.Bottom);
                features.ForEach(x => x.Top = bottom - x.Height);
            }
        }

        /// <summary>
        /// Moves every control to the smallest Left among them.
        /// </summary>
        private void AlignLeft(List<UserControlBaseFeature> features)
        {
            if (features.Any())
            {
                int left = features.Min(x => x.Left);
                features.ForEach(x => x.Left = left);
            }
        }

        /// <summary>
        /// Lines up the right edges on the rightmost edge by moving each control's Left; widths
        /// stay as they are.
        /// </summary>
        private void AlignRight(List<UserControlBaseFeature> features)
        {
            if (features.Any())
            {
                int right = features.Max(x => x.Right);
                features.ForEach(x => x.Left = right - x.Width);
            }
        }

        /// <summary>
        /// Grows every control to the largest height among them; no control is made smaller.
        /// </summary>
        private void MakeSameHeight(List<UserControlBaseFeature> features)
        {
            if (features.Any())
            {
                int height = features.Max(x => x.Height);
                features.ForEach(x => x.Height = height);
            }
        }

        /// <summary>
        /// Grows every control to the largest width among them.
        /// </summary>
        private void MakeSameWidth(List<UserControlBaseFeature> features)
        {
            if (features.Any())
            {
                int width = features.Max(x => x.Width);
                features.ForEach(x => x.Width = width);
            }
        }

        private void topToolStripMenuItem_Click(object sender, EventArgs e) { AlignTop(GetSelected()); }

        private void bottomToolStripMenuItem_Click(object sender, EventArgs e) { AlignBottom(GetSelected()); }

        private void leftToolStripMenuItem_Click(object sender, EventArgs e) { AlignLeft(GetSelected()); }

        private void rightToolStripMenuItem_Click(object sender, EventArgs e) { AlignRight(GetSelected()); }

        /// <summary>
        /// The selection is read again for the second step; sizing does not change selection, so
        /// both steps act on the same controls.
        /// </summary>
        private void sameHeightAndWidthToolStripMenuItem_Click(object sender, EventArgs e) { MakeSameHeight(GetSelected()); MakeSameWidth(GetSelected()); }

        private void sameHeightToolStripMenuItem_Click(object sender, EventArgs e) { MakeSameHeight(GetSelected()); }

        private void sameWidthToolStripMenuItem_Click(object sender, EventArgs e) { MakeSameWidth(GetSelected()); }

        /// <summary>
        /// Orders the controls by Left and lays them edge to edge from the leftmost one, with no
        /// gap. Example: lefts 100 and 20 with widths 50 and 30 become lefts 20 and 50. Top is not
        /// touched, so callers align first.
        /// </summary>
        private void TileRowLeft(List<UserControlBaseFeature> features)
        {
            if (features.Any())
            {
                List<UserControlBaseFeature> ucs = features.OrderBy(x => x.Left).ToList();
                int line = ucs[0].Left;
                foreach (UserControlBaseFeature uc in ucs)
                {
                    uc.Left = line;
                    line += uc.Width;
                }
            }
        }
        /// <summary>
        /// The vertical counterpart of TileRowLeft: it orders by Top and stacks the controls from
        /// the topmost one, with no gap, leaving Left unchanged.
        /// </summary>
        private void TileColumnTop(List<UserControlBaseFeature> features)
        {
            if (features.Any())
            {
                List<UserControlBaseFeature> ucs = features.OrderBy(x => x.Top).ToList();
                int line = ucs[0].Top;
                foreach (UserControlBaseFeature uc in ucs)
                {
                    uc.Top = line;
                    line += uc.Height;
                }
            }
        }

        /// <summary>
        /// Both steps work on the same list, so the controls aligned to a common top are the ones
        /// that are then tiled into a row.
        /// </summary>
        private void rowTopLeftToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<UserControlBaseFeature> features = GetSelected();
            AlignTop(features);
            TileRowLeft(features);
        }
        private void rowBottomLeftToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<UserControlBaseFeature> features = GetSelected();
            AlignBottom(features);
            TileRowLeft(features);
        }
        private void columnTopLeftToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<UserControlBaseFeature> features = GetSelected();
            AlignLeft(features);
            TileColumnTop(features);
        }
        private void columnTopRightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<UserControlBaseFeature> features = GetSelected();
            AlignRight(features);
            TileColumnTop(features);
        }

        #endregion
        #endregion

        #region Initialization

        /// <summary>
        /// initAddLocation reads panel1's size, so it must come after InitializeComponent has
        /// created the panel.
        /// </summary>
        public UserControlFeatureDashBoard()
        {
            InitializeComponent();
            initAddLocation();
        }
        #endregion

        private void buttonFormatFont_Click(object sender, EventArgs e) { formatFont(); }

        private void buttonFormatFontColor_Click(object sender, EventArgs e) { formatFontColor(); }

        private void buttonFormatBackgroundColor_Click(object sender, EventArgs e) { formatBackgroundColor(); }

        private void buttonAlignLeft_Click(object sender, EventArgs e) { AlignLeft(GetSelected()); }

        private void buttonAlignTop_Click(object sender, EventArgs e) { AlignTop(GetSelected()); }

        private void buttonAlignBottom_Click(object sender, EventArgs e) { AlignBottom(GetSelected());  }

        private void buttonAlignRight_Click(object sender, EventArgs e) { AlignRight(GetSelected()); }

        private void buttonTileColumnTopLeft_Click(object sender, EventArgs e)
        {
            List<UserControlBaseFeature> features = GetSelected();
            AlignLeft(features);
            TileColumnTop(features);
        }

        private void buttonTileRowTopLeft_Click(object sender, EventArgs e)
        {
            List<UserControlBaseFeature> features = GetSelected();
            AlignTop(features);
            TileRowLeft(features);
        }

        private void buttonTileRowBottomLeft_Click(object sender, EventArgs e)
        {
            List<UserControlBaseFeature> features = GetSelected();
            AlignBottom(features);
            TileRowLeft(features);
        }

        private void buttonTileColumnTopRight_Click(object sender, EventArgs e)
        {
            List<UserControlBaseFeature> features = GetSelected();
            AlignRight(features);
            TileColumnTop(features);
        }

        private void buttonSizeHeight_Click(object sender, EventArgs e) { MakeSameHeight(GetSelected()); }

        private void buttonSizeWidth_Click(object sender, EventArgs e) { MakeSameWidth(GetSelected()); }

        private void buttonSizeBoth_Click(object sender, EventArgs e) { MakeSameHeight(GetSelected()); MakeSameWidth(GetSelected()); }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The components container holds the context menu and the tooltip, which are disposed with
        /// this control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the panel, the context menu and the tool-button grid, and wires every menu item
        /// and button to the handlers above. The panel fills the right-hand column, the tool
        /// buttons sit in the left-hand one, and AutoScroll lets controls placed beyond the visible
        /// area be reached.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editSelectedItemsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fontColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backgroundColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alignToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bottomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.leftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sameHeightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sameWidthToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sameHeightAndWidthToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rowTopLeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rowBottomLeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.columnTopLeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.columnTopRightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.skinToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanelToolBtns = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonFormatFontColor = new System.Windows.Forms.Button();
            this.buttonFormatFont = new System.Windows.Forms.Button();
            this.buttonFormatBackgroundColor = new System.Windows.Forms.Button();
            this.tableLayoutToolBtnAlign = new System.Windows.Forms.TableLayoutPanel();
            this.buttonAlignLeft = new System.Windows.Forms.Button();
            this.buttonAlignTop = new System.Windows.Forms.Button();
            this.buttonAlignBottom = new System.Windows.Forms.Button();
            this.buttonAlignRight = new System.Windows.Forms.Button();
            this.tableLayoutToolBtnTile = new System.Windows.Forms.TableLayoutPanel();
            this.buttonTileRowTopLeft = new System.Windows.Forms.Button();
            this.buttonTileColumnTopLeft = new System.Windows.Forms.Button();
            this.buttonTileColumnTopRight = new System.Windows.Forms.Button();
            this.buttonTileRowBottomLeft = new System.Windows.Forms.Button();
            this.tableLayoutToolBtnSize = new System.Windows.Forms.TableLayoutPanel();
            this.buttonSizeWidth = new System.Windows.Forms.Button();
            this.buttonSizeHeight = new System.Windows.Forms.Button();
            this.buttonSizeBoth = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStrip1.SuspendLayout();
            this.tableLayoutPanelMain.SuspendLayout();
            this.flowLayoutPanelToolBtns.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutToolBtnAlign.SuspendLayout();
            this.tableLayoutToolBtnTile.SuspendLayout();
            this.tableLayoutToolBtnSize.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.panel1.ContextMenuStrip = this.contextMenuStrip1;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(109, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(583, 501);
            this.panel1.TabIndex = 0;
            this.panel1.Click += new System.EventHandler(this.panel1_Click);
            this.panel1.DoubleClick += new System.EventHandler(this.panel1_DoubleClick);
            this.panel1.Resize += new System.EventHandler(this.panel1_Resize);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectAllToolStripMenuItem,
            this.editSelectedItemsToolStripMenuItem,
            this.alignToolStripMenuItem,
            this.sizeToolStripMenuItem,
            this.tileToolStripMenuItem,
            this.removeAllToolStripMenuItem,
            this.skinToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(135, 158);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
            this.selectAllToolStripMenuItem.Text = "Select All";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // editSelectedItemsToolStripMenuItem
            // 
            this.editSelectedItemsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fontToolStripMenuItem,
            this.fontColorToolStripMenuItem,
            this.backgroundColorToolStripMenuItem});
            this.editSelectedItemsToolStripMenuItem.Name = "editSelectedItemsToolStripMenuItem";
            this.editSelectedItemsToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
            this.editSelectedItemsToolStripMenuItem.Text = "Format";
            // 
            // fontToolStripMenuItem
            // 
            this.fontToolStripMenuItem.Name = "fontToolStripMenuItem";
            this.fontToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.fontToolStripMenuItem.Text = "Font";
            this.fontToolStripMenuItem.Click += new System.EventHandler(this.fontToolStripMenuItem_Click);
            // 
            // fontColorToolStripMenuItem
            // 
            this.fontColorToolStripMenuItem.Name = "fontColorToolStripMenuItem";
            this.fontColorToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.fontColorToolStripMenuItem.Text = "Font Color";
            this.fontColorToolStripMenuItem.Click += new System.EventHandler(this.fontColorToolStripMenuItem_Click);
            // 
            // backgroundColorToolStripMenuItem
            // 
            this.backgroundColorToolStripMenuItem.Name = "backgroundColorToolStripMenuItem";
            this.backgroundColorToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.backgroundColorToolStripMenuItem.Text = "Background Color";
            this.backgroundColorToolStripMenuItem.Click += new System.EventHandler(this.backgroundColorToolStripMenuItem_Click);
            // 
            // alignToolStripMenuItem
            // 
            this.alignToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.topToolStripMenuItem,
            this.bottomToolStripMenuItem,
            this.leftToolStripMenuItem,
            this.rightToolStripMenuItem});
            this.alignToolStripMenuItem.Name = "alignToolStripMenuItem";
            this.alignToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
            this.alignToolStripMenuItem.Text = "Align";
            // 
            // topToolStripMenuItem
            // 
            this.topToolStripMenuItem.Name = "topToolStripMenuItem";
            this.topToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.topToolStripMenuItem.Text = "Top";
            this.topToolStripMenuItem.Click += new System.EventHandler(this.topToolStripMenuItem_Click);
            // 
            // bottomToolStripMenuItem
            // 
            this.bottomToolStripMenuItem.Name = "bottomToolStripMenuItem";
            this.bottomToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.bottomToolStripMenuItem.Text = "Bottom";
            this.bottomToolStripMenuItem.Click += new System.EventHandler(this.bottomToolStripMenuItem_Click);
            // 
            // leftToolStripMenuItem
            // 
            this.leftToolStripMenuItem.Name = "leftToolStripMenuItem";
            this.leftToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.leftToolStripMenuItem.Text = "Left";
            this.leftToolStripMenuItem.Click += new System.EventHandler(this.leftToolStripMenuItem_Click);
            // 
            // rightToolStripMenuItem
            // 
            this.rightToolStripMenuItem.Name = "rightToolStripMenuItem";
            this.rightToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.rightToolStripMenuItem.Text = "Right";
            this.rightToolStripMenuItem.Click += new System.EventHandler(this.rightToolStripMenuItem_Click);
            // 
            // sizeToolStripMenuItem
            // 
            this.sizeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sameHeightToolStripMenuItem,
            this.sameWidthToolStripMenuItem,
            this.sameHeightAndWidthToolStripMenuItem});
            this.sizeToolStripMenuItem.Name = "sizeToolStripMenuItem";
            this.sizeToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
            this.sizeToolStripMenuItem.Text = "Size";
            // 
            // sameHeightToolStripMenuItem
            // 
            this.sameHeightToolStripMenuItem.Name = "sameHeightToolStripMenuItem";
            this.sameHeightToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.sameHeightToolStripMenuItem.Text = "Same Height";
            this.sameHeightToolStripMenuItem.Click += new System.EventHandler(this.sameHeightToolStripMenuItem_Click);
            // 
            // sameWidthToolStripMenuItem
            // 
            this.sameWidthToolStripMenuItem.Name = "sameWidthToolStripMenuItem";
            this.sameWidthToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.sameWidthToolStripMenuItem.Text = "Same Width";
            this.sameWidthToolStripMenuItem.Click += new System.EventHandler(this.sameWidthToolStripMenuItem_Click);
            // 
            // sameHeightAndWidthToolStripMenuItem
            // 
            this.sameHeightAndWidthToolStripMenuItem.Name = "sameHeightAndWidthToolStripMenuItem";
            this.sameHeightAndWidthToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.sameHeightAndWidthToolStripMenuItem.Text = "Same Height and Width";
            this.sameHeightAndWidthToolStripMenuItem.Click += new System.EventHandler(this.sameHeightAndWidthToolStripMenuItem_Click);
            // 
            // tileToolStripMenuItem
            // 
            this.tileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rowTopLeftToolStripMenuItem,
            this.rowBottomLeftToolStripMenuItem,
            this.columnTopLeftToolStripMenuItem,
            this.columnTopRightToolStripMenuItem});
            this.tileToolStripMenuItem.Name = "tileToolStripMenuItem";
            this.tileToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
            this.tileToolStripMenuItem.Text = "Tile";
            // 
            // rowTopLeftToolStripMenuItem
            // 
            this.rowTopLeftToolStripMenuItem.Name = "rowTopLeftToolStripMenuItem";
            this.rowTopLeftToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.rowTopLeftToolStripMenuItem.Text = "Row Top-Left";
            this.rowTopLeftToolStripMenuItem.Click += new System.EventHandler(this.rowTopLeftToolStripMenuItem_Click);
            // 
            // rowBottomLeftToolStripMenuItem
            // 
            this.rowBottomLeftToolStripMenuItem.Name = "rowBottomLeftToolStripMenuItem";
            this.rowBottomLeftToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.rowBottomLeftToolStripMenuItem.Text = "Row Bottom-Left";
            this.rowBottomLeftToolStripMenuItem.Click += new System.EventHandler(this.rowBottomLeftToolStripMenuItem_Click);
            // 
            // columnTopLeftToolStripMenuItem
            // 
            this.columnTopLeftToolStripMenuItem.Name = "columnTopLeftToolStripMenuItem";
            this.columnTopLeftToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.columnTopLeftToolStripMenuItem.Text = "Column Top-Left";
            this.columnTopLeftToolStripMenuItem.Click += new System.EventHandler(this.columnTopLeftToolStripMenuItem_Click);
            // 
            // columnTopRightToolStripMenuItem
            // 
            this.columnTopRightToolStripMenuItem.Name = "columnTopRightToolStripMenuItem";
            this.columnTopRightToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.columnTopRightToolStripMenuItem.Text = "Column Top-Right";
            this.columnTopRightToolStripMenuItem.Click += new System.EventHandler(this.columnTopRightToolStripMenuItem_Click);
            // 
            // removeAllToolStripMenuItem
            // 
            this.removeAllToolStripMenuItem.Name = "removeAllToolStripMenuItem";
            this.removeAllToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
            this.removeAllToolStripMenuItem.Text = "Remove All";
            this.removeAllToolStripMenuItem.Click += new System.EventHandler(this.removeAllToolStripMenuItem_Click);
            // 
            // skinToolStripMenuItem
            // 
            this.skinToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.openToolStripMenuItem});
            this.skinToolStripMenuItem.Name = "skinToolStripMenuItem";
            this.skinToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
            this.skinToolStripMenuItem.Text = "Skin";
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveSkinToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.saveAsToolStripMenuItem.Text = "Save As";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openSkinToolStripMenuItem_Click);
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 2;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanelMain.Controls.Add(this.flowLayoutPanelToolBtns, 0, 0);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 2;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(695, 507);
            this.tableLayoutPanelMain.TabIndex = 1;
            // 
            // flowLayoutPanelToolBtns
            // 
            this.flowLayoutPanelToolBtns.AutoSize = true;
            this.flowLayoutPanelToolBtns.Controls.Add(this.tableLayoutPanel1);
            this.flowLayoutPanelToolBtns.Controls.Add(this.tableLayoutToolBtnAlign);
            this.flowLayoutPanelToolBtns.Controls.Add(this.tableLayoutToolBtnTile);
            this.flowLayoutPanelToolBtns.Controls.Add(this.tableLayoutToolBtnSize);
            this.flowLayoutPanelToolBtns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelToolBtns.Location = new System.Drawing.Point(2, 2);
            this.flowLayoutPanelToolBtns.Margin = new System.Windows.Forms.Padding(2);
            this.flowLayoutPanelToolBtns.Name = "flowLayoutPanelToolBtns";
            this.flowLayoutPanelToolBtns.Size = new System.Drawing.Size(102, 503);
            this.flowLayoutPanelToolBtns.TabIndex = 3;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.buttonFormatFontColor, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonFormatFont, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonFormatBackgroundColor, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(96, 96);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // buttonFormatFontColor
            // 
            this.buttonFormatFontColor.Image = global::EllaVan.Properties.Resources.imgFormatFontColor;
            this.buttonFormatFontColor.Location = new System.Drawing.Point(48, 0);
            this.buttonFormatFontColor.Margin = new System.Windows.Forms.Padding(0);
            this.buttonFormatFontColor.Name = "buttonFormatFontColor";
            this.buttonFormatFontColor.Size = new System.Drawing.Size(48, 48);
            this.buttonFormatFontColor.TabIndex = 1;
            this.toolTip1.SetToolTip(this.buttonFormatFontColor, "Font Color");
            this.buttonFormatFontColor.UseVisualStyleBackColor = true;
            this.buttonFormatFontColor.Click += new System.EventHandler(this.buttonFormatFontColor_Click);
            // 
            // buttonFormatFont
            // 
            this.buttonFormatFont.BackColor = System.Drawing.Color.Transparent;
            this.buttonFormatFont.ForeColor = System.Drawing.Color.Transparent;
            this.buttonFormatFont.Image = global::EllaVan.Properties.Resources.imgFormatFont;
            this.buttonFormatFont.Location = new System.Drawing.Point(0, 0);
            this.buttonFormatFont.Margin = new System.Windows.Forms.Padding(0);
            this.buttonFormatFont.Name = "buttonFormatFont";
            this.buttonFormatFont.Size = new System.Drawing.Size(48, 48);
            this.buttonFormatFont.TabIndex = 0;
            this.toolTip1.SetToolTip(this.buttonFormatFont, "Font");
            this.buttonFormatFont.UseVisualStyleBackColor = false;
            this.buttonFormatFont.Click += new System.EventHandler(this.buttonFormatFont_Click);
            // 
            // buttonFormatBackgroundColor
            // 
            this.buttonFormatBackgroundColor.Image = global::EllaVan.Properties.Resources.imgFormatBackColor;
            this.buttonFormatBackgroundColor.Location = new System.Drawing.Point(0, 48);
            this.buttonFormatBackgroundColor.Margin = new System.Windows.Forms.Padding(0);
            this.buttonFormatBackgroundColor.Name = "buttonFormatBackgroundColor";
            this.buttonFormatBackgroundColor.Size = new System.Drawing.Size(48, 48);
            this.buttonFormatBackgroundColor.TabIndex = 2;
            this.toolTip1.SetToolTip(this.buttonFormatBackgroundColor, "Background Color");
            this.buttonFormatBackgroundColor.UseVisualStyleBackColor = true;
            this.buttonFormatBackgroundColor.Click += new System.EventHandler(this.buttonFormatBackgroundColor_Click);
            // 
            // tableLayoutToolBtnAlign
            // 
            this.tableLayoutToolBtnAlign.AutoSize = true;
            this.tableLayoutToolBtnAlign.ColumnCount = 2;
            this.tableLayoutToolBtnAlign.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutToolBtnAlign.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutToolBtnAlign.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutToolBtnAlign.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutToolBtnAlign.Controls.Add(this.buttonAlignLeft, 0, 0);
            this.tableLayoutToolBtnAlign.Controls.Add(this.buttonAlignTop, 1, 0);
            this.tableLayoutToolBtnAlign.Controls.Add(this.buttonAlignBottom, 0, 1);
            this.tableLayoutToolBtnAlign.Controls.Add(this.buttonAlignRight, 1, 1);
            this.tableLayoutToolBtnAlign.Location = new System.Drawing.Point(3, 105);
            this.tableLayoutToolBtnAlign.Name = "tableLayoutToolBtnAlign";
            this.tableLayoutToolBtnAlign.RowCount = 2;
            this.tableLayoutToolBtnAlign.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutToolBtnAlign.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutToolBtnAlign.Size = new System.Drawing.Size(96, 96);
            this.tableLayoutToolBtnAlign.TabIndex = 1;
            // 
            // buttonAlignLeft
            // 
            this.buttonAlignLeft.BackColor = System.Drawing.Color.Transparent;
            this.buttonAlignLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonAlignLeft.ForeColor = System.Drawing.Color.Transparent;
            this.buttonAlignLeft.Image = global::EllaVan.Properties.Resources.imgAlignLeft;
            this.buttonAlignLeft.Location = new System.Drawing.Point(0, 0);
            this.buttonAlignLeft.Margin = new System.Windows.Forms.Padding(0);
            this.buttonAlignLeft.Name = "buttonAlignLeft";
            this.buttonAlignLeft.Size = new System.Drawing.Size(48, 48);
            this.buttonAlignLeft.TabIndex = 0;
            this.toolTip1.SetToolTip(this.buttonAlignLeft, "Align LEFT");
            this.buttonAlignLeft.UseVisualStyleBackColor = false;
            this.buttonAlignLeft.Click += new System.EventHandler(this.buttonAlignLeft_Click);
            // 
            // buttonAlignTop
            // 
            this.buttonAlignTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonAlignTop.Image = global::EllaVan.Properties.Resources.imgAlignTop;
            this.buttonAlignTop.Location = new System.Drawing.Point(48, 0);
            this.buttonAlignTop.Margin = new System.Windows.Forms.Padding(0);
            this.buttonAlignTop.Name = "buttonAlignTop";
            this.buttonAlignTop.Size = new System.Drawing.Size(48, 48);
            this.buttonAlignTop.TabIndex = 1;
            this.toolTip1.SetToolTip(this.buttonAlignTop, "Align TOP");
            this.buttonAlignTop.UseVisualStyleBackColor = true;
            this.buttonAlignTop.Click += new System.EventHandler(this.buttonAlignTop_Click);
            // 
            // buttonAlignBottom
            // 
            this.buttonAlignBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonAlignBottom.Image = global::EllaVan.Properties.Resources.imgAlignBottom;
            this.buttonAlignBottom.Location = new System.Drawing.Point(0, 48);
            this.buttonAlignBottom.Margin = new System.Windows.Forms.Padding(0);
            this.buttonAlignBottom.Name = "buttonAlignBottom";
            this.buttonAlignBottom.Size = new System.Drawing.Size(48, 48);
            this.buttonAlignBottom.TabIndex = 2;
            this.toolTip1.SetToolTip(this.buttonAlignBottom, "Align BOTTOM");
            this.buttonAlignBottom.UseVisualStyleBackColor = true;
            this.buttonAlignBottom.Click += new System.EventHandler(this.buttonAlignBottom_Click);
            // 
            // buttonAlignRight
            // 
            this.buttonAlignRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonAlignRight.Image = global::EllaVan.Properties.Resources.imgAlignRight;
            this.buttonAlignRight.Location = new System.Drawing.Point(48, 48);
            this.buttonAlignRight.Margin = new System.Windows.Forms.Padding(0);
            this.buttonAlignRight.Name = "buttonAlignRight";
            this.buttonAlignRight.Size = new System.Drawing.Size(48, 48);
            this.buttonAlignRight.TabIndex = 3;
            this.toolTip1.SetToolTip(this.buttonAlignRight, "Align RIGHT");
            this.buttonAlignRight.UseVisualStyleBackColor = true;
            this.buttonAlignRight.Click += new System.EventHandler(this.buttonAlignRight_Click);
            // 
            // tableLayoutToolBtnTile
            // 
            this.tableLayoutToolBtnTile.AutoSize = true;
            this.tableLayoutToolBtnTile.ColumnCount = 2;
            this.tableLayoutToolBtnTile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutToolBtnTile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutToolBtnTile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutToolBtnTile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutToolBtnTile.Controls.Add(this.buttonTileRowTopLeft, 1, 0);
            this.tableLayoutToolBtnTile.Controls.Add(this.buttonTileColumnTopLeft, 0, 0);
            this.tableLayoutToolBtnTile.Controls.Add(this.buttonTileColumnTopRight, 1, 1);
            this.tableLayoutToolBtnTile.Controls.Add(this.buttonTileRowBottomLeft, 0, 1);
            this.tableLayoutToolBtnTile.Location = new System.Drawing.Point(3, 207);
            this.tableLayoutToolBtnTile.Name = "tableLayoutToolBtnTile";
            this.tableLayoutToolBtnTile.RowCount = 2;
            this.tableLayoutToolBtnTile.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutToolBtnTile.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutToolBtnTile.Size = new System.Drawing.Size(96, 96);
            this.tableLayoutToolBtnTile.TabIndex = 2;
            // 
            // buttonTileRowTopLeft
            // 
            this.buttonTileRowTopLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonTileRowTopLeft.Image = global::EllaVan.Properties.Resources.imgTileRowTopLeft;
            this.buttonTileRowTopLeft.Location = new System.Drawing.Point(48, 0);
            this.buttonTileRowTopLeft.Margin = new System.Windows.Forms.Padding(0);
            this.buttonTileRowTopLeft.Name = "buttonTileRowTopLeft";
            this.buttonTileRowTopLeft.Size = new System.Drawing.Size(48, 48);
            this.buttonTileRowTopLeft.TabIndex = 1;
            this.toolTip1.SetToolTip(this.buttonTileRowTopLeft, "Tile ROW LEFT-TOP");
            this.buttonTileRowTopLeft.UseVisualStyleBackColor = true;
            this.buttonTileRowTopLeft.Click += new System.EventHandler(this.buttonTileRowTopLeft_Click);
            // 
            // buttonTileColumnTopLeft
            // 
            this.buttonTileColumnTopLeft.BackColor = System.Drawing.Color.Transparent;
            this.buttonTileColumnTopLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonTileColumnTopLeft.ForeColor = System.Drawing.Color.Transparent;
            this.buttonTileColumnTopLeft.Image = global::EllaVan.Properties.Resources.imgTileColumnTopLeft;
            this.buttonTileColumnTopLeft.Location = new System.Drawing.Point(0, 0);
            this.buttonTileColumnTopLeft.Margin = new System.Windows.Forms.Padding(0);
            this.buttonTileColumnTopLeft.Name = "buttonTileColumnTopLeft";
            this.buttonTileColumnTopLeft.Size = new System.Drawing.Size(48, 48);
            this.buttonTileColumnTopLeft.TabIndex = 0;
            this.toolTip1.SetToolTip(this.buttonTileColumnTopLeft, "Tile COLUMN LEFT-TOP");
            this.buttonTileColumnTopLeft.UseVisualStyleBackColor = false;
            this.buttonTileColumnTopLeft.Click += new System.EventHandler(this.buttonTileColumnTopLeft_Click);
            // 
            // buttonTileColumnTopRight
            // 
            this.buttonTileColumnTopRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonTileColumnTopRight.Image = global::EllaVan.Properties.Resources.imgTileColumnTopRight;
            this.buttonTileColumnTopRight.Location = new System.Drawing.Point(48, 48);
            this.buttonTileColumnTopRight.Margin = new System.Windows.Forms.Padding(0);
            this.buttonTileColumnTopRight.Name = "buttonTileColumnTopRight";
            this.buttonTileColumnTopRight.Size = new System.Drawing.Size(48, 48);
            this.buttonTileColumnTopRight.TabIndex = 2;
            this.toolTip1.SetToolTip(this.buttonTileColumnTopRight, "Tile COLUMN RIGHT-TOP");
            this.buttonTileColumnTopRight.UseVisualStyleBackColor = true;
            this.buttonTileColumnTopRight.Click += new System.EventHandler(this.buttonTileColumnTopRight_Click);
            // 
            // buttonTileRowBottomLeft
            // 
            this.buttonTileRowBottomLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonTileRowBottomLeft.Image = global::EllaVan.Properties.Resources.imgTileRowBottomLeft;
            this.buttonTileRowBottomLeft.Location = new System.Drawing.Point(0, 48);
            this.buttonTileRowBottomLeft.Margin = new System.Windows.Forms.Padding(0);
            this.buttonTileRowBottomLeft.Name = "buttonTileRowBottomLeft";
            this.buttonTileRowBottomLeft.Size = new System.Drawing.Size(48, 48);
            this.buttonTileRowBottomLeft.TabIndex = 3;
            this.toolTip1.SetToolTip(this.buttonTileRowBottomLeft, "Tile ROW LEFT-BOTTOM");
            this.buttonTileRowBottomLeft.UseVisualStyleBackColor = true;
            this.buttonTileRowBottomLeft.Click += new System.EventHandler(this.buttonTileRowBottomLeft_Click);
            // 
            // tableLayoutToolBtnSize
            // 
            this.tableLayoutToolBtnSize.AutoSize = true;
            this.tableLayoutToolBtnSize.ColumnCount = 2;
            this.tableLayoutToolBtnSize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutToolBtnSize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutToolBtnSize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutToolBtnSize.Controls.Add(this.buttonSizeWidth, 1, 0);
            this.tableLayoutToolBtnSize.Controls.Add(this.buttonSizeHeight, 0, 0);
            this.tableLayoutToolBtnSize.Controls.Add(this.buttonSizeBoth, 0, 1);
            this.tableLayoutToolBtnSize.Location = new System.Drawing.Point(3, 309);
            this.tableLayoutToolBtnSize.Name = "tableLayoutToolBtnSize";
            this.tableLayoutToolBtnSize.RowCount = 2;
            this.tableLayoutToolBtnSize.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutToolBtnSize.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutToolBtnSize.Size = new System.Drawing.Size(96, 96);
            this.tableLayoutToolBtnSize.TabIndex = 3;
            // 
            // buttonSizeWidth
            // 
            this.buttonSizeWidth.Image = global::EllaVan.Properties.Resources.imgSizeWidth;
            this.buttonSizeWidth.Location = new System.Drawing.Point(48, 0);
            this.buttonSizeWidth.Margin = new System.Windows.Forms.Padding(0);
            this.buttonSizeWidth.Name = "buttonSizeWidth";
            this.buttonSizeWidth.Size = new System.Drawing.Size(48, 48);
            this.buttonSizeWidth.TabIndex = 1;
            this.toolTip1.SetToolTip(this.buttonSizeWidth, "Make same WIDTH");
            this.buttonSizeWidth.UseVisualStyleBackColor = true;
            this.buttonSizeWidth.Click += new System.EventHandler(this.buttonSizeWidth_Click);
            // 
            // buttonSizeHeight
            // 
            this.buttonSizeHeight.BackColor = System.Drawing.Color.Transparent;
            this.buttonSizeHeight.ForeColor = System.Drawing.Color.Transparent;
            this.buttonSizeHeight.Image = global::EllaVan.Properties.Resources.imgSizeHeight;
            this.buttonSizeHeight.Location = new System.Drawing.Point(0, 0);
            this.buttonSizeHeight.Margin = new System.Windows.Forms.Padding(0);
            this.buttonSizeHeight.Name = "buttonSizeHeight";
            this.buttonSizeHeight.Size = new System.Drawing.Size(48, 48);
            this.buttonSizeHeight.TabIndex = 0;
            this.toolTip1.SetToolTip(this.buttonSizeHeight, "Make same HEIGHT");
            this.buttonSizeHeight.UseVisualStyleBackColor = false;
            this.buttonSizeHeight.Click += new System.EventHandler(this.buttonSizeHeight_Click);
            // 
            // buttonSizeBoth
            // 
            this.buttonSizeBoth.Image = global::EllaVan.Properties.Resources.imgSizeBoth;
            this.buttonSizeBoth.Location = new System.Drawing.Point(0, 48);
            this.buttonSizeBoth.Margin = new System.Windows.Forms.Padding(0);
            this.buttonSizeBoth.Name = "buttonSizeBoth";
            this.buttonSizeBoth.Size = new System.Drawing.Size(48, 48);
            this.buttonSizeBoth.TabIndex = 2;
            this.toolTip1.SetToolTip(this.buttonSizeBoth, "Make same HEIGHT and WIDTH");
            this.buttonSizeBoth.UseVisualStyleBackColor = true;
            this.buttonSizeBoth.Click += new System.EventHandler(this.buttonSizeBoth_Click);
            // 
            // UserControlFeatureDashBoard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Name = "UserControlFeatureDashBoard";
            this.Size = new System.Drawing.Size(695, 507);
            this.contextMenuStrip1.ResumeLayout(false);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            this.flowLayoutPanelToolBtns.ResumeLayout(false);
            this.flowLayoutPanelToolBtns.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutToolBtnAlign.ResumeLayout(false);
            this.tableLayoutToolBtnTile.ResumeLayout(false);
            this.tableLayoutToolBtnSize.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The surface that holds the feature controls; every layout, selection, skin and message
        /// method enumerates its Controls.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// updateDashboard attaches this menu to panel1 only in edit mode.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem removeAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editSelectedItemsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fontToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fontColorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem backgroundColorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem skinToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alignToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem topToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bottomToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem leftToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rightToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rowTopLeftToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rowBottomLeftToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem columnTopLeftToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem columnTopRightToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sameHeightToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sameWidthToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sameHeightAndWidthToolStripMenuItem;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        /// <summary>
        /// Shown only in edit mode by updateDashboard.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelToolBtns;
        private System.Windows.Forms.TableLayoutPanel tableLayoutToolBtnAlign;
        private System.Windows.Forms.Button buttonAlignRight;
        private System.Windows.Forms.Button buttonAlignBottom;
        private System.Windows.Forms.Button buttonAlignTop;
        private System.Windows.Forms.Button buttonAlignLeft;
        private System.Windows.Forms.TableLayoutPanel tableLayoutToolBtnTile;
        private System.Windows.Forms.Button buttonTileRowBottomLeft;
        private System.Windows.Forms.Button buttonTileColumnTopRight;
        private System.Windows.Forms.Button buttonTileRowTopLeft;
        private System.Windows.Forms.Button buttonTileColumnTopLeft;
        private System.Windows.Forms.TableLayoutPanel tableLayoutToolBtnSize;
        private System.Windows.Forms.Button buttonSizeBoth;
        private System.Windows.Forms.Button buttonSizeWidth;
        private System.Windows.Forms.Button buttonSizeHeight;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button buttonFormatFontColor;
        private System.Windows.Forms.Button buttonFormatFont;
        private System.Windows.Forms.Button buttonFormatBackgroundColor;
        private System.Windows.Forms.ToolTip toolTip1;

        #endregion
    }
}
