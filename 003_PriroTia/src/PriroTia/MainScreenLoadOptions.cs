using System.Collections.Generic;

namespace PriroTia
{
    /// <summary>
    /// The MainScreenLoadOptions class is used to apply options when 
    /// the system is starting up and loading the main screen.
    /// 
    /// It records whether MainScreen was asked to load, and which
    /// options to apply when it does.
    /// </summary>
    class MainScreenLoadOptions
    {
        /// <summary>
        /// Whether the main screen should be loaded or not.
        /// </summary>
        private bool screenLoadRequested;

        /// <summary>
        /// The options set to apply when loading the main
        /// screen is necessary.
        /// </summary>
        private List<string> options;

        /// <summary>
        /// Initialize variables, defaulting to MainScreen not being
        /// started with no options.
        /// </summary>
        public MainScreenLoadOptions()
        {
            // Adding options does not set this flag, so options alone do not ask for the screen to
            // load.
            screenLoadRequested = false;
            options = new List<string>();
        }

        /// <summary>
        /// Request that MainScreen be loaded, but don't apply anything specific
        /// to it.
        /// </summary>
        public void RequestScreenLoad()
        {
            // Once set, this flag stays true; nothing in this class clears it.
            screenLoadRequested = true;
        }

        /// <summary>
        /// Add an option to apply when MainScreen is loaded.
        /// </summary>
        /// <param name="opt">The option to apply.</param>
        public void SetOption(string opt)
        {
            // Nothing here rejects duplicates, so adding the same option twice leaves it listed
            // twice.
            options.Add( opt );
        }

        /// <summary>
        /// Whether MainScreen should be loaded.
        /// </summary>
        public bool Requested 
        {
            get { return screenLoadRequested; }
        }

        /// <summary>
        /// The options to apply when MainScreen is loaded.
        /// </summary>
        public List<string> Options
        {
            // The live list is handed out, so callers that add or remove items change what will be
            // applied.
            get { return options; }
        }
    }
}
