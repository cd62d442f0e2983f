using System;

namespace Rallelix.Framework.Library
{
    /// <summary>
    /// Holds one on/off switch per toolbar button; a new instance starts with every button switched
    /// off until a property is set.
    /// </summary>
    public class Buttons
    {

        #region "Member Variables"

        /// <summary>
        /// Each field defaults to false, so any switch never assigned keeps its button disabled.
        /// </summary>
        private bool blSearch = false;
        private bool blNew = false;
        private bool blAdd = false;
        private bool blSave = false;
        private bool blDelete = false;
        private bool blPreview = false;
        private bool blPrint = false;

        #endregion "Member Variables"

        #region "Event Handlers & Function Calls"

        /// <summary>
        /// Search Button Activator
        /// </summary>
        public bool Search
        {
            // Plain getter and setter with no validation or change notification, so the toolbar
            // only reflects a change when it reads the value again.
            get { return blSearch; }
            set { blSearch = value; }
        }

        /// <summary>
        /// New Button Activator
        /// </summary>
        public bool New
        {
            get { return blNew; }
            set { blNew = value; }
        }

        /// <summary>
        /// Add Button Activator
        /// </summary>
        public bool Add
        {
            get { return blAdd; }
            set { blAdd = value; }
        }

        /// <summary>
        /// Save Button Activator
        /// </summary>
        public bool Save
        {
            get { return blSave; }
            set { blSave = value; }
        }

        /// <summary>
        /// Delete Button Activator
        /// </summary>
        public bool Delete
        {
            get { return blDelete; }
            set { blDelete = value; }
        }

        /// <summary>
        /// Preview Button Activator
        /// </summary>
        public bool Preview
        {
            get { return blPreview; }
            set { blPreview = value; }
        }

        /// <summary>
        /// Print Button Activator
        /// </summary>
        public bool Print
        {
            get { return blPrint; }
            set { blPrint = value; }
        }
        #endregion "Event Handlers & Function Calls"

    }
}
