/*
 * Carries an open-file request as an immutable pair: the file name, and whether unsaved changes
 * must be checked before opening; only the constructor sets them.
 */
using System.Diagnostics;
using LorlaLia.Interfaces;

namespace LorlaLia.Jobs
{
    public class OpenFileRequestSettings : IOpenFileRequestSettings
    {
        /// <summary>
        /// Hidden from the debugger so that only the public properties show when inspecting an
        /// instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _filename;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _checkSaved;

        public OpenFileRequestSettings(string filename, bool checkSaved)
        {
            Filename = filename;
            CheckSaved = checkSaved;
        }

		public string Filename {
			get { return _filename; }
			private set { _filename = value; }
		}

		public bool CheckSaved {
			get { return _checkSaved; }
			private set { _checkSaved = value; }
		}
    }
}
