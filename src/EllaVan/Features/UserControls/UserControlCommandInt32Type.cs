/*
 * Closed set of the two ways an integer command can be edited: a private constructor leaves SLIDER
 * and NUMERICAL_UP_DOWN as the only instances, so they compare by reference, and Get maps a stored
 * display name back to one of them. NUMERICAL_UP_DOWN is the default and comes first in both
 * lists.
 */
using System.Collections.Generic;

namespace EllaVan.Features.UserControls
{
    public sealed class UserControlCommandInt32Type
    {
        public static readonly UserControlCommandInt32Type SLIDER = new UserControlCommandInt32Type("Slider");
        public static readonly UserControlCommandInt32Type NUMERICAL_UP_DOWN = new UserControlCommandInt32Type("Numerical Up/Down");
        private readonly string name;

        private UserControlCommandInt32Type(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }


        #region Static Functions

        /// <summary>
        /// Exact, case-sensitive name match: "slider" does not find SLIDER and returns false with
        /// type null.
        /// </summary>
        public static bool Get(string str, out UserControlCommandInt32Type type)
        {
            type = null;

            foreach (UserControlCommandInt32Type val in GetAvailableValues)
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
            names.Add(UserControlCommandInt32Type.NUMERICAL_UP_DOWN.name);
            names.Add(UserControlCommandInt32Type.SLIDER.name);
            return names;
        }

        public static UserControlCommandInt32Type GetDefault()
        {
            return NUMERICAL_UP_DOWN;
        }
            
        /// <summary>
        /// A fresh list on every read, in the same order as GetAvailableNames.
        /// </summary>
        public static List<UserControlCommandInt32Type> GetAvailableValues
        {
            get
            {
                var values = new List<UserControlCommandInt32Type>();
                values.Add(NUMERICAL_UP_DOWN);
                values.Add(SLIDER);
                return values;
            }
        }
        #endregion
    }
}
