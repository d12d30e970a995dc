/*
 * Models the two ways an enum command can be shown as a closed set of named instances: the
 * constructor is private, so BUTTONS and MENU are the only values and compare by reference. Get
 * finds an instance by its exact display name and is the way back from stored text; BUTTONS is the
 * default.
 */
using System.Collections.Generic;

namespace EllaVan.Features.UserControls
{
    public sealed class UserControlCommandEnumType
    {
        public static readonly UserControlCommandEnumType BUTTONS = new UserControlCommandEnumType("Buttons");
        public static readonly UserControlCommandEnumType MENU = new UserControlCommandEnumType("Menu");
        private readonly string name;

        private UserControlCommandEnumType(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }

        #region Static Functions

        /// <summary>
        /// Case-sensitive exact match on the name; an unknown or null string returns false with
        /// type null.
        /// </summary>
        public static bool Get(string str, out UserControlCommandEnumType type)
        {
            type = null;

            foreach (UserControlCommandEnumType val in GetAvailableValues)
            {
                if (val.name == str)
                {
                    type = val;
                    return true;
                }
            }
            return false;
        }

        public static List<string> GetAvailableNames()
        {
            var names = new List<string>();
            names.Add(BUTTONS.name);
            names.Add(MENU.name);
            return names;
        }

        public static UserControlCommandEnumType GetDefault()
        {
            return BUTTONS;
        }

        /// <summary>
        /// Builds a new list on each read, so callers may change it freely.
        /// </summary>
        public static List<UserControlCommandEnumType> GetAvailableValues
        {
            get
            {
                var values = new List<UserControlCommandEnumType>();
                values.Add(BUTTONS);
                values.Add(MENU);
                return values;
            }
        }
        #endregion
    }
}
