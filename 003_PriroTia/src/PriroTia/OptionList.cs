using System;
using System.Collections.Generic;

namespace PriroTia
{
    /// <summary>
    /// The OptionList class holds a set of named options, each with
    /// a list of "flags".
    /// 
    /// For example, a list holding these options:
    /// 
    /// option1: [flag1, flag2]
    /// option2: []
    /// option3: [flags]
    /// 
    /// can be asked whether "option1" has the flag "flag1".
    /// The code would look like:
    /// 
    /// somebool = list.HasFlag( "option1", "flag1" );
    /// 
    /// which would return "true" because "flag1" is indeed listed
    /// as one of the flags enabled for "option1".
    /// 
    /// Option names and flags are compared case-insensitively.
    /// </summary>
    public class OptionList
    {
        /// <summary>
        /// A sub-class that represents an option, and its list of flags.
        /// </summary>
        public class OptionItem
        {
            public OptionItem(string opt) 
            {
                Option = opt;
                // Starts empty so callers can add flags to the returned item at once; the list
                // reference itself cannot be replaced from outside.
                OptionFlags = new List<string>();
            }

            /// <summary>
            /// The name of the option set.
            /// </summary>
            public string Option { get; private set; }
            
            /// <summary>
            /// The list of flags the option has set.
            /// </summary>
            public List<string> OptionFlags { get; private set; }
        }

        /// <summary>
        /// Contains the options added to this OptionList.
        /// </summary>
        private List<OptionItem> options;
        
        /// <summary>
        /// Construct an empty option list.
        /// </summary>
        public OptionList()
        {
            // Lookups walk this list in order, so each search grows with the number of options.
            options = new List<OptionItem>();
        }

        /// <summary>
        /// Add an option to the list of options.
        /// </summary>
        /// <param name="option">Name of the option to add.</param>
        /// <returns>The new OptionItem, or the OptionItem already in the list.</returns>
        public OptionItem AddOption(string option)
        {
            // Returning the existing item keeps names unique under case-insensitive matching, so
            // adding "OPTION1" after "option1" hands back the first item and its flags stay
            // intact.
            if (HasOption(option))
            {
                return GetOption(option);
            }
            OptionItem i = new OptionItem(option);
            options.Add(i);
            return i;
        }

        /// <summary>
        /// Searches for an option with the given name, and returns the matching option.
        /// </summary>
        /// <param name="option">The option to fetch.</param>
        /// <returns>Returns the requested OptionItem, or null if the option wasn't added.</returns>
        public OptionItem GetOption(string option)
        {
            foreach (OptionItem i in options)
            {
                // The match ignores case the same way under every culture, so "Option1" finds
                // "option1" (and "-FIXMODE" finds "-fixmode" under Turkish too). The first match in
                // insertion order wins.
                if (String.Compare(i.Option, option, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return i;
                }
            }
            return null;
        }

        /// <summary>
        /// Whether the given option exists in the list.
        /// </summary>
        /// <param name="option">The option to check.</param>
        /// <returns>True if the option exists, false otherwise.</returns>
        public bool HasOption(string option)
        {
            // Costs a full linear scan, and AddOption runs it twice for an existing name.
            return (GetOption(option) != null);
        }

        /// <summary>
        /// Determine if an option contains a given flag.
        /// </summary>
        /// <param name="option">The option name.</param>
        /// <param name="flag">The flag to check for.</param>
        /// <returns>True if the option contains the given flag, false otherwise.</returns>
        public bool HasFlag(string option, string flag)
        {
            OptionItem opt = GetOption(option);
            // An unknown option has no flags, so asking about it is not an error.
            if (opt == null)
            {
                return false;
            }
            // Flags are matched ignoring case and duplicates are allowed; any one match is enough.
            foreach (string f in opt.OptionFlags)
            {
                if (String.Compare(f, flag, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
