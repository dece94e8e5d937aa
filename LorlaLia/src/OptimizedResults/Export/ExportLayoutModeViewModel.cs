/*
 * Pairs a display name with an action so that a list entry can run its own behaviour when Execute
 * is called. Execute simply invokes the action given to the constructor, so that action must not
 * be null.
 */
namespace LorlaLia.OptimizedResults.Export
{
    using System;
    using System.Diagnostics;

    public class ExportLayoutModeViewModel
    {
        #region Fields

        private readonly Action _execute;

        /// <summary>
        /// Hidden from debugger views so that only the Name property shows when inspecting an
        /// instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _name;

        #endregion

        #region Constructors

        public ExportLayoutModeViewModel(string name, Action execute)
        {
            Name = name;
            _execute = execute;
        }

        #endregion

        #region Properties

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        #endregion

        /// <summary>
        /// Runs the stored action on each call; a null action passed to the constructor would throw
        /// NullReferenceException here.
        /// </summary>
        public void Execute()
        {
            _execute();
        }
    }
}
