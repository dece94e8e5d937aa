/*
 * Wraps one job input item's details as a selectable prompt entry. The constructor reads the
 * shortcut key, name, display index and image path from the details object once and stores them in
 * backing fields, so later changes to those properties on the details object do not show up here.
 * ShortCut, Name, IsSelected and MaterialTypeImage can be reassigned afterwards. The details
 * reference and DisplayIndex are set only by the constructor, which throws on a null details
 * object because it reads its ShortCutKey.
 */
using System.Diagnostics;

namespace LorlaLia.InputItems
{
    using LorlaLia.InputItems.Interfaces;

    /// <summary>
    /// AddItemPrompt
    /// </summary>
    public class AddItemPrompt : IAddItemPrompt
    {
        /// <summary>
        /// _jobInputItemDetails
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IJobInputItemDetails _jobInputItemDetails;

        /// <summary>
        /// _shortCut
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private char _shortCut;

        /// <summary>
        /// _name
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _name;

        /// <summary>
        /// _displayIndex
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double _displayIndex;

        /// <summary>
        /// _isSelected
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _isSelected;

        /// <summary>
        /// _materialTypeImage
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _materialTypeImage;

        /// <summary>
        /// AddItemPrompt
        /// </summary>
        /// <param name="jobInputItemDetails">jobInputItemDetails</param>
        public AddItemPrompt(IJobInputItemDetails jobInputItemDetails)
        {
            // Assigned first because the Name and DisplayIndex lines below read through this
            // property rather than the parameter.
            this.JobInputItemDetails = jobInputItemDetails;
            this.ShortCut = jobInputItemDetails.ShortCutKey;
            this.Name = this.JobInputItemDetails.Name;
            // DisplayIndex has a private setter, so this constructor is the only place it gets a
            // value.
            this.DisplayIndex = this.JobInputItemDetails.DisplayIndex;
            this.MaterialTypeImage = jobInputItemDetails.ImagePath;
        }

        /// <summary>
        /// JobInputItemDetails
        /// </summary>
        public IJobInputItemDetails JobInputItemDetails
        {
            get
            {
                return this._jobInputItemDetails;
            }

            // Private setter: the wrapped details object cannot be swapped after construction.
            private set
            {
                this._jobInputItemDetails = value;
            }
        }

        /// <summary>
        /// ShortCut
        /// </summary>
        public char ShortCut
        {
            get
            {
                return this._shortCut;
            }

            // Setting a new key changes only this prompt's field, not the wrapped details object's
            // ShortCutKey.
            set
            {
                this._shortCut = value;
            }
        }

        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            get
            {
                return this._name;
            }

            // Renaming the prompt leaves the details object's Name unchanged, so the two can
            // differ.
            set
            {
                this._name = value;
            }
        }

        /// <summary>
        /// DisplayIndex
        /// </summary>
        public double DisplayIndex
        {
            get
            {
                return this._displayIndex;
            }

            private set
            {
                this._displayIndex = value;
            }
        }

        /// <summary>
        /// IsSelected
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return this._isSelected;
            }

            // IsSelected is not taken from the details object; it starts false and changes only by
            // assignment.
            set
            {
                this._isSelected = value;
            }
        }

        /// <summary>
        /// MaterialTypeImage
        /// </summary>
        public string MaterialTypeImage
        {
            get
            {
                return this._materialTypeImage;
            }

            // Overrides the image path copied from ImagePath without touching the details object.
            set
            {
                this._materialTypeImage = value;
            }
        }
    }
}
