/*
 * Represents a group in the job list: an ordered collection of child display items with its own
 * name, quantity and notes, a parent link and a cached validity flag. Children are added, inserted
 * and reordered through the Items collection, and adding or inserting also points the child's
 * parent at this group so that validation can travel upward. Remove and Update recompute IsValid
 * from the children and then call Validate on the parent, up to the root. Two helpers produce
 * clipboard text and export rows, and CreateExportItems walks the children recursively to number
 * those rows.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Media;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Languages;

namespace LorlaLia.InputItems.Plugins.Group
{
    public class GroupInputItem :
        NotifyPropertyChanged,
        IGroupInputItem
    {
        private readonly NameNormalizer nameNormalizer = new NameNormalizer();
        private readonly GroupItemClipboardText groupJobItemText;
        /// <summary>
        /// Holds a reference back to this group, so each Create call reads the group's current
        /// name, quantity and notes.
        /// </summary>
        private readonly GroupInputItemCsvText groupJobItemCsvText;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string importID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string importParentID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string rootParentUID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string uid;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string name;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string notes;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IDisplayItem parent;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string importCode;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IGroupingObservableCollection items;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isValid;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string canRotateText;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string edgingDisplay;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string holesDisplay;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string groovingDisplay;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string optimizationSymbol;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int quantity;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string optimizationLayoutDescription;

        public GroupInputItem(
            string name,
            IDisplayItem parent,
            int quantity,
            string notes)
        {
            // IsValid starts true, matching what Validate gives for an empty collection. Each new
            // group also gets a fresh GUID as its UID and an empty item collection.
            this.IsValid = true;
            this.groupJobItemText = new GroupItemClipboardText(this.InputItemTypeIdentifier);

            this.Parent = parent;
            this.Name = name;
            this.Notes = notes;
            this.Quantity = quantity;
            this.UID = System.Guid.NewGuid().ToString();

            this.Items = new GroupingObservableCollection();
            
            this.groupJobItemCsvText = new GroupInputItemCsvText(this);
        }

        public string ImportID
        {
            get { return this.importID; }
            set { this.importID = value; }
        }

        public string ImportParentID
        {
            get { return this.importParentID; }
            set { this.importParentID = value; }
        }

        public string RootParentUID
        {
            get { return this.rootParentUID; }
            set { this.rootParentUID = value; }
        }

        public string UID
        {
            get { return this.uid; }
            set { this.uid = value; }
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public string NormalizedName
        {
            get
            {
                return this.nameNormalizer.Normalize(this.Name);
            }
        }

        public string Notes
        {
            get { return this.notes; }
            set { this.notes = value; }
        }

        /// <summary>
        /// Set only through the constructor and SetParent.
        /// </summary>
        public IDisplayItem Parent
        {
            get { return this.parent; }
            private set { this.parent = value; }
        }

        public string ImportCode
        {
            get { return this.importCode; }
            set { this.importCode = value; }
        }

        public IGroupingObservableCollection Items
        {
            get { return this.items; }
            private set { this.items = value; }
        }

        public bool IsValid
        {
            get { return this.isValid; }
            private set { this.isValid = value; }
        }

        public string CanRotateText
        {
            get { return this.canRotateText; }
            private set { this.canRotateText = value; }
        }

        public string EdgingDisplay
        {
            get { return this.edgingDisplay; }
            private set { this.edgingDisplay = value; }
        }

        public string HolesDisplay
        {
            get { return this.holesDisplay; }
            private set { this.holesDisplay = value; }
        }

        public string GroovingDisplay
        {
            get { return this.groovingDisplay; }
            private set { this.groovingDisplay = value; }
        }

        public string OptimizationSymbol
        {
            get { return this.optimizationSymbol; }
            private set { this.optimizationSymbol = value; }
        }

        public int Quantity
        {
            get { return this.quantity; }
            set { this.quantity = value; }
        }

        /// <summary>
        /// Besides storing the item, this re-parents it to this group; validity is not recomputed
        /// here, unlike in Remove and Update.
        /// </summary>
        public void Add(IDisplayItem item)
        {
            this.Items.Add(item);
            item.SetParent(this);
        }

        public void Add(IEnumerable<IDisplayItem> items)
        {
            foreach (var finishedItem in items)
            {
                this.Add(finishedItem);
            }
        }

        /// <summary>
        /// Unlike Add, this leaves each item's parent unchanged, so the items keep pointing
        /// wherever they pointed before.
        /// </summary>
        public void AddRange(IEnumerable<IDisplayItem> items)
        {
            foreach (var finishedItem in items)
            {
                this.Items.Add(finishedItem);
            }
        }

        /// <summary>
        /// Places the new item just before the first of the selected items, as found by
        /// GetLowestSelectedIndex.
        /// </summary>
        public void Insert(IDisplayItem item, IEnumerable<IDisplayItem> selectedItems)
        {
            var lowestSelectedIndex = this.Items.GetLowestSelectedIndex(selectedItems);

            this.Items.Insert(lowestSelectedIndex, item);
            item.SetParent(this);
        }

        /// <summary>
        /// Finds the child group that holds the item and inserts the item at that group's position,
        /// so it lands directly ahead of that group and becomes a direct child of this one.
        /// </summary>
        public void InsertAtParentIndex(IDisplayItem item)
        {
            var parentGroup = this.Items.GetParentGroupOf(item);
            var indexOfParent = this.Items.IndexOf(parentGroup);

            this.Items.Insert(indexOfParent, item);
            item.SetParent(this);
        }

        public void MoveItemsUp(IEnumerable<IDisplayItem> items)
        {
            this.Items.MoveUp(items);
        }

        /// <summary>
        /// Passes only for quantities of at least 1, so 0 or -2 fail; errorMessage is always empty.
        /// </summary>
        public bool ValidateQuantity(out string errorMessage)
        {
            errorMessage = string.Empty;

            return this.Quantity > 0;
        }

        public void MoveItemsDown(IEnumerable<IDisplayItem> items)
        {
            this.Items.MoveDown(items);
        }

        public void Remove(IDisplayItem item)
        {
            var result = this.Items.Remove(item);
            
            this.Validate();
        }

        public void Update(IDisplayItem item)
        {
            this.Items.Update(item);
            this.Validate();
        }

        public int Count()
        {
            return this.Items.Count();
        }

        public bool Contains(IDisplayItem item)
        {
            return this.Items.Contains(item);
        }

        /// <summary>
        /// Each read builds a new BitmapImage from an absolute URI taken from LocaleStrings.
        /// </summary>
        public ImageSource IconSource
        {
            get
            {
                var uri = new System.Uri(LocaleStrings.DefaultGroupIcon, System.UriKind.Absolute);
                var imageSource = new System.Windows.Media.Imaging.BitmapImage(uri);

                return imageSource;
            }
        }

        public string InputItemTypeIdentifier
        {
            get { return LocaleStrings.DefaultGroupOptimizationInputType; }
        }

        public string OptimizationLayoutDescription
        {
            get { return this.optimizationLayoutDescription; }
            private set { this.optimizationLayoutDescription = value; }
        }

        /// <summary>
        /// True when the group has no children.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool ShouldRemoveAllItems => !this.Items.Any();

        /// <summary>
        /// Re-parenting cascades: every child is told again that this group is its parent, and for
        /// child groups that repeats the same walk one level down.
        /// </summary>
        public void SetParent(IDisplayItem parent)
        {
            this.Parent = parent;

            foreach (var item in this.Items)
            {
                item.SetParent(this);
            }
        }

        /// <summary>
        /// The copy keeps the same Parent but gets a new UID. Each child is copied and added
        /// through Add, so the copies point at the new group rather than at this one.
        /// </summary>
        public IDisplayItem Copy()
        {
            var groupNew = new GroupInputItem(this.Name, this.Parent, this.Quantity, this.Notes)
            {
                UID = System.Guid.NewGuid().ToString()
            };

            foreach (var item in this.Items)
            {
                groupNew.Add(item.Copy());
            }

            return groupNew;
        }

        public string CreateClipboardText(int importId, int importParentId)
        {
            return this.groupJobItemText
                .Create(this, importId, importParentId);
        }

        /// <summary>
        /// Returns this group's row followed by the rows of all descendants, numbered with
        /// consecutive import ids. Only a ParentChild group passes its own id to its children as
        /// their parent id; otherwise the children inherit the importParentId the group received.
        /// Example: a ParentChild group called with (5, 2) emits (5, 2). A first child with one row gets
        /// (6, 5), and a second child group producing three rows starts at 7 and moves importId to
        /// 9, so the next child starts at 10.
        /// </summary>
        public IEnumerable<IEnumerable<object>> CreateExportItems(int importId, int importParentId)
        {
            var exportItems = new List<IEnumerable<object>>();

            exportItems.Add(this.groupJobItemCsvText.Create(importId, importParentId).ToList());

            if (this.Level == Level.ParentChild)
            {
                importParentId = importId;
            }
            
            foreach (var item in this.Items)
            {
                // increment import id so that each item gets a new id - group or
                // optimization
                importId++;
                var results = item.CreateExportItems(importId, importParentId);

                exportItems.AddRange(results);

                // Skips past the ids the child used for its own descendants; a child returning a
                // single row leaves importId unchanged.
                importId += results.Count() - 1;
            }

            return exportItems;
        }

        public void Validate()
        {
            // All over an empty collection is true, so a group with no children is valid.
            this.IsValid = this.Items.All(c => c.IsValid);
            this.OnPropertyChanged(LocaleStrings.IsValidString);

            this.Parent?.Validate();
        }

        public void Refresh()
        {
            foreach (var item in this.Items)
            {
                item.Refresh();
            }
        }

        /// <summary>
        /// MemberwiseClone is shallow: the clone shares this group's Items collection and text
        /// helpers, and its CSV helper still reads from this instance.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Whatever the item count, the branches reduce to one test: ParentChild when the parent is
        /// a GroupInputItem, and Parent otherwise, including when there is no parent.
        /// </summary>
        public Level Level
        {
            get
            {
                var thisConverted = this.Parent as GroupInputItem;

                if (thisConverted != null && this.ShouldRemoveAllItems)
                    return Level.ParentChild;

                else if (thisConverted == null && this.ShouldRemoveAllItems)
                    return Level.Parent;

                else if (thisConverted != null && this.ShouldRemoveAllItems == false)
                    return Level.ParentChild;

                else
                    return Level.Parent;
            }
        }
    }
}
