using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace NetLaunch {
    /// <summary>
    /// Represents an application launcher, which contains parameters to be launched
    /// when a state change is detected (ifup/ifdown)
    /// </summary>
    [Serializable]
    public class App {
        /// <summary>
        /// Constructs a new instance of this class given a set of parameters.
        /// </summary>
        /// <param name="Name">Text to be used for naming the application in this program.</param>
        /// <param name="Path">Location of the application to be run when a state change is detected.</param>
        /// <param name="Args">Command-line arguments which the application will be run with.</param>
        /// <param name="WhenUp">Action to be taken when internet connection has been acquired.</param>
        /// <param name="WhenDown">Action to be taken when internet connection has been lost.</param>
        public App(string Name, string Path, string Args, WhatDo WhenUp, WhatDo WhenDown) {
            // Every field set here appears as a column in the list item, so the values must stay
            // in this order for RebuildItem and Action to agree.
            name = Name;
            path = Path;
            args = Args;
            whenUp = WhenUp;
            whenDown = WhenDown;
        }
        /// <summary>
        /// Constructs an instance of this class without parameters.  Necessary for serialization
        /// </summary>
        public App() {
        }
        string name;
        string path;
        string args;
        /// <summary>
        /// Enum fields default to Launch, the first WhatDo member, when the parameterless
        /// constructor is used.
        /// </summary>
        WhatDo whenUp;
        WhatDo whenDown;
        int stateImageIndex;
        ListViewItem cachedItem;
        /// <summary>
        /// Gets or sets the visible text for this instance of the class
        /// </summary>
        public string Name {
            get { return name; }
            // Clearing the cached item makes the next CachedItem read rebuild it with the new
            // text; every setter of a displayed value must do the same.
            set { name = value; cachedItem = null; }
        }
        /// <summary>
        /// Gets or sets the path to the executable to be run when the state has changed (ifup, ifdown)
        /// </summary>
        public string Path {
            get { return path; }
            set { path = value; cachedItem = null; }
        }
        /// <summary>
        /// Gets or sets arguments that will be given to the executable when run
        /// </summary>
        public string Args {
            get { return args; }
            set { args = value; cachedItem = null; }
        }
        /// <summary>
        /// Gets or sets what should be done when the state has been changed to ifup
        /// </summary>
        public WhatDo WhenUp {
            get { return whenUp; }
            set { whenUp = value; cachedItem = null; }
        }
        /// <summary>
        /// Gets or sets what should be done when the state has been changed to ifdown
        /// </summary>
        public WhatDo WhenDown {
            get { return whenDown; }
            set { whenDown = value; cachedItem = null; }
        }
        /// <summary>
        /// Gets an in-memory ListViewItem, rebuilding it when needed
        /// </summary>
        public ListViewItem CachedItem {
            get {
                // Returns the same instance until a setter clears it, so an item already placed in
                // a list keeps the old values.
                if ( cachedItem == null ) RebuildItem();
                return cachedItem;
            }
        }
        /// <summary>
        /// Gets or sets the state image for the cached item
        /// </summary>
        [XmlIgnore]
        public int StateImageIndex {
            get { return stateImageIndex; }
            // The cached item carries the state image, so it is rebuilt too.
            set { stateImageIndex = value; cachedItem = null; }
        }
        void RebuildItem() {
            // Column order is name, path, args, whenUp, whenDown, giving indices 0 to 4.
            cachedItem = new ListViewItem( new[] { 
				name, path, args, 
				whenUp.ToString(), 
				whenDown.ToString() 
			} );
            cachedItem.StateImageIndex = stateImageIndex;
        }
        /// <summary>
        /// Finds an action string for the given array index ( 3 || 4 )
        /// </summary>
        /// <param name="i">Array index to find an action for</param>
        /// <returns>A string representation of an action branch, or a message saying the
        /// supplied value is invalid</returns>
        public string Action( int i ) {
            // Indices 3 and 4 match the whenUp and whenDown columns built in RebuildItem.
            switch ( i ) {
                case 3: return whenUp.ToString();
                case 4: return whenDown.ToString();
                default: return "Invalid State";
            }
        }
    }
    /// <summary>
    /// Launch is the default value, so moving another member first changes what unset actions mean.
    /// </summary>
    public enum WhatDo {
        /// <summary>Launch the command defined in this application</summary>
        Launch,
        /// <summary>Kill the command defined in this application</summary>
        Kill,
        /// <summary>Quit</summary>
        Quit,
        /// <summary>Do nothing</summary>
        DoNothing
    }
}
