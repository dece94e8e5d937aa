namespace LorlaLia.Domain.GeneratedItems
{
    using LorlaLia.Domain.GeneratedItems.Interfaces;
    using LorlaLia.Domain.Materials.Interfaces;
    using LorlaLia.Optimize.Interfaces;

    /// <summary>
    /// One panel in a generated cutting list. Sizes, hole and groove data are stored as given, and
    /// material choices are held as UIDs that are resolved against the injected material lists on
    /// each read.
    /// </summary>
    public class GeneratedPanelItem : IGeneratedPanelItem
    {
        /// <summary>
        /// The material lists are injected and read on every access, so changes made to them later
        /// show up in the material getters and in ItemIsValid.
        /// </summary>
        private readonly IMaterials<IEdgingMaterial> edgingMaterials;

        private readonly IMaterials<ISheetMaterial> sheetMaterials;

        /// <summary>
        /// Shared object returned for any edge whose UID is empty, so the edge material getters
        /// never hand back null for an unedged side.
        /// </summary>
        private readonly INotSelectedEdgingMaterial notSelectedEdgingMaterial;

        private readonly ISelectMaterial selectMaterial;

        /// <summary>
        /// Stored as UIDs rather than material objects, so that deleting a material leaves a
        /// dangling UID that ItemIsValid reports.
        /// </summary>
        private string edgeWidth1MaterialUid;

        
        private string edgeWidth2MaterialUid;

        
        private string edgeLength1MaterialUid;

        
        private string edgeLength2MaterialUid;

        
        private string materialUid;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        
        private string uid;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        
        private string name;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        
        private string note1;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        
        private string note2;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        
        private string note3;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        
        private string note4;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        
        private string jobInputItemUid;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string rootParentUid;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string group;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool includeEdgingThickness;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        
        private double width;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        
        private double height;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        
        private double widthBeforeEdging;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        
        private double heightBeforeEdging;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        
        private string holesWidth1;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        
        private string holesWidth2;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        
        private string holesLength1;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        
        private string holesLength2;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        
        private string groovingWidth1;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        
        private string groovingWidth2;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        
        private string groovingLength1;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        
        private string groovingLength2;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        
        private int quantity;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        
        private decimal pricePerItem;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        
        private decimal costPerItem;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        
        private string notes;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        
        private string reportTags;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private CanRotateOptions canRotate;

        /// <summary>
        /// Set by the matching UID setter whenever that UID changes, and readable when the material
        /// itself can no longer be resolved.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        
        private string edgeLength1MaterialNameFallBack;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        
        private string edgeLength2MaterialNameFallBack;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        
        private string edgeWidth1MaterialNameFallBack;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        
        private string edgeWidth2MaterialNameFallBack;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        
        private int priority;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        
        private string materialNameFallBack;

        /// <summary>
        /// Initializes a new instance of the <see cref="GeneratedPanelItem"/> class.
        /// </summary>
        /// <param name="edgingMaterials">
        /// The edging materials.
        /// </param>
        /// <param name="sheetMaterials">
        /// The sheet materials.
        /// </param>
        /// <param name="notSelectedEdgingMaterial">
        /// The not selected edging material.
        /// </param>
        /// <param name="selectMaterial">
        /// The select Material.
        /// </param>
        public GeneratedPanelItem(
            IMaterials<IEdgingMaterial> edgingMaterials, 
            IMaterials<ISheetMaterial> sheetMaterials, 
            INotSelectedEdgingMaterial notSelectedEdgingMaterial, 
            ISelectMaterial selectMaterial)
        {
            this.edgingMaterials = edgingMaterials;
            this.sheetMaterials = sheetMaterials;
            this.notSelectedEdgingMaterial = notSelectedEdgingMaterial;
            this.selectMaterial = selectMaterial;

            // Price and cost have private setters and are only set here, so every item keeps both
            // at zero.
            this.PricePerItem = decimal.Zero;
            this.CostPerItem = decimal.Zero;
            // Assigning through the property rather than the field also fills
            // MaterialNameFallBack, using the select material as the starting board material.
            this.MaterialUID = selectMaterial.UID;
            // Edge fallback names start empty rather than null, matching what GetMaterialName
            // produces for a material with no name.
            this.EdgeLength1MaterialNameFallBack = string.Empty;
            this.EdgeLength2MaterialNameFallBack = string.Empty;
            this.EdgeWidth1MaterialNameFallBack = string.Empty;
            this.EdgeWidth2MaterialNameFallBack = string.Empty;
        }

        /// <summary>
        /// Gets or sets the UID.
        /// </summary>
        public string UID
        {
            get => this.uid;
            set => this.uid = value;
        }

        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        public string Name
        {
            get => this.name;
            set => this.name = value;
        }

        /// <summary>
        /// Gets or sets the _note1.
        /// </summary>
        public string Note1
        {
            get => this.note1;
            set => this.note1 = value;
        }

        /// <summary>
        /// Gets or sets the _note2.
        /// </summary>
        public string Note2
        {
            get => this.note2;
            set => this.note2 = value;
        }

        /// <summary>
        /// Gets or sets the _note3.
        /// </summary>
        public string Note3
        {
            get => this.note3;
            set => this.note3 = value;
        }

        /// <summary>
        /// Gets or sets the _note4.
        /// </summary>
        public string Note4
        {
            get => this.note4;
            set => this.note4 = value;
        }

        /// <summary>
        /// Gets or sets the _jobInputItemUID.
        /// </summary>
        public string JobInputItemUID
        {
            get => this.jobInputItemUid;
            set => this.jobInputItemUid = value;
        }

        public string RootParentUID
        {
            get => this.rootParentUid;
            set => this.rootParentUid = value;
        }

        /// <summary>
        /// Gets or sets the group.
        /// </summary>
        public string Group
        {
            get => this.group;
            set => this.group = value;
        }

        /// <summary>
        /// Stored only; nothing in this class changes Width or Height when this flag changes.
        /// </summary>
        public bool IncludeEdgingThickness
        {
            get => this.includeEdgingThickness;
            set => this.includeEdgingThickness = value;
        }

        /// <summary>
        /// Gets or sets the _width.
        /// </summary>
        public double Width
        {
            get => this.width;
            set => this.width = value;
        }

        /// <summary>
        /// Gets or sets the _height.
        /// </summary>
        public double Height
        {
            get => this.height;
            set => this.height = value;
        }

        /// <summary>
        /// Kept alongside Width and Height; this class does not derive one pair from the other, so
        /// callers must keep both pairs consistent.
        /// </summary>
        public double WidthBeforeEdging {
            get => this.widthBeforeEdging;
            set => this.widthBeforeEdging = value;
        }

        public double HeightBeforeEdging {
            get => this.heightBeforeEdging;
            set => this.heightBeforeEdging = value;
        }

        public string HolesWidth1
        {
            get => this.holesWidth1;
            set => this.holesWidth1 = value;
        }

        public string HolesWidth2
        {
            get => this.holesWidth2;
            set => this.holesWidth2 = value;
        }

        public string HolesLength1
        {
            get => this.holesLength1;
            set => this.holesLength1 = value;
        }

        public string HolesLength2
        {
            get => this.holesLength2;
            set => this.holesLength2 = value;
        }

        public string GroovingWidth1
        {
            get => this.groovingWidth1;
            set => this.groovingWidth1 = value;
        }

        public string GroovingWidth2
        {
            get => this.groovingWidth2;
            set => this.groovingWidth2 = value;
        }

        public string GroovingLength1
        {
            get => this.groovingLength1;
            set => this.groovingLength1 = value;
        }

        public string GroovingLength2
        {
            get => this.groovingLength2;
            set => this.groovingLength2 = value;
        }

        /// <summary>
        /// Gets or sets the _quantity.
        /// </summary>
        public int Quantity
        {
            get => this.quantity;
            set => this.quantity = value;
        }

        /// <summary>
        /// Gets the _price per item.
        /// </summary>
        public decimal PricePerItem
        {
            get => this.pricePerItem;
            private set => this.pricePerItem = value;
        }

        /// <summary>
        /// Gets the cost per item.
        /// </summary>
        public decimal CostPerItem
        {
            get => this.costPerItem;
            private set => this.costPerItem = value;
        }

        /// <summary>
        /// Gets or sets the Notes.
        /// </summary>
        public string Notes
        {
            get => this.notes;
            set => this.notes = value;
        }

        /// <summary>
        /// Gets or sets the _reportTags.
        /// </summary>
        public string ReportTags
        {
            get => this.reportTags;
            set => this.reportTags = value;
        }

        /// <summary>
        /// Gets or sets the can rotate.
        /// </summary>
        public CanRotateOptions CanRotate {
            get => this.canRotate;
            set => this.canRotate = value;
        }

        /// <summary>
        /// Gets or sets the  length 1 material name 
        /// </summary>
        public string EdgeLength1MaterialNameFallBack
        {
            get => this.edgeLength1MaterialNameFallBack;
            set => this.edgeLength1MaterialNameFallBack = value;
        }

        // Has to have fallback values, in case materials are deleted

        /// <summary>
        /// Gets or sets the  length 2 material name 
        /// </summary>
        public string EdgeLength2MaterialNameFallBack
        {
            get => this.edgeLength2MaterialNameFallBack;
            set => this.edgeLength2MaterialNameFallBack = value;
        }

        /// <summary>
        /// Gets or sets the  width 1 material name 
        /// </summary>
        public string EdgeWidth1MaterialNameFallBack
        {
            get => this.edgeWidth1MaterialNameFallBack;
            set => this.edgeWidth1MaterialNameFallBack = value;
        }

        /// <summary>
        /// Gets or sets the  width 2 material name 
        /// </summary>
        public string EdgeWidth2MaterialNameFallBack
        {
            get => this.edgeWidth2MaterialNameFallBack;
            set => this.edgeWidth2MaterialNameFallBack = value;
        }

        /// <summary>
        /// Gets or sets the priority.
        /// </summary>
        public int Priority
        {
            get => this.priority;
            set => this.priority = value;
        }

        /// <summary>
        /// Gets or sets the material name from the materials list.
        /// </summary>
        public string MaterialNameFallBack
        {
            get => this.materialNameFallBack;
            set => this.materialNameFallBack = value;
        }

        /// <summary>
        /// The item is valid.
        /// </summary>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool ItemIsValid()
        {
            // The sheet material has no "not selected" exemption: an empty or unknown board
            // material UID makes the whole item invalid.
            if (!this.sheetMaterials.CanGetMaterialByUID(this.materialUid))
            {
                return false;
            }

            // Checks stop at the first failure, so the result says only that some material is
            // missing, not which one.
            if (!this.EdgingMaterialIsValid(this.edgeLength1MaterialUid))
            {
                return false;
            }

            if (!this.EdgingMaterialIsValid(this.edgeLength2MaterialUid))
            {
                return false;
            }

            if (!this.EdgingMaterialIsValid(this.edgeWidth1MaterialUid))
            {
                return false;
            }

            if (!this.EdgingMaterialIsValid(this.edgeWidth2MaterialUid))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true for an empty UID or for a UID the edging list can still resolve; any other
        /// UID, including one for a deleted material, returns false.
        /// </summary>
        private bool EdgingMaterialIsValid(string edgingMaterialUid)
        {
            // An edge with no material chosen counts as valid, so a panel may leave any of its
            // four edges unedged.
            if (this.IsNotSelected(edgingMaterialUid))
            {
                return true;
            }

            if (this.edgingMaterials.CanGetMaterialByUID(edgingMaterialUid))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the  width 1 material.
        /// </summary>
        public IEdgingMaterial EdgeWidth1Material {
            get
            {
                // An empty UID returns the shared not-selected material instead of querying the
                // list, so callers always get an IEdgingMaterial object for an unedged side.
                if (this.IsNotSelected(this.EdgeWidth1MaterialUid))
                {
                    return this.notSelectedEdgingMaterial;
                }

                // No existence check is made here, unlike CurrentMaterial; what comes back for a
                // deleted UID depends on GetMaterialByUID, so ItemIsValid is the place to check
                // first.
                return this.edgingMaterials.GetMaterialByUID(this.EdgeWidth1MaterialUid);
            }
        }

        /// <summary>
        /// Gets the  width 2 material.
        /// </summary>
        public IEdgingMaterial EdgeWidth2Material
        {
            get
            {
                if (this.IsNotSelected(this.EdgeWidth2MaterialUid))
                {
                    return this.notSelectedEdgingMaterial;
                }

                return this.edgingMaterials.GetMaterialByUID(this.EdgeWidth2MaterialUid);
            }
        }

        /// <summary>
        /// Gets the  length 1 material.
        /// </summary>
        public IEdgingMaterial EdgeLength1Material {
            get
            {
                if (this.IsNotSelected(this.EdgeLength1MaterialUid))
                {
                    return this.notSelectedEdgingMaterial;
                }

                return this.edgingMaterials.GetMaterialByUID(this.EdgeLength1MaterialUid);
            }
        }

        /// <summary>
        /// Gets the  length 2 material.
        /// </summary>
        public IEdgingMaterial EdgeLength2Material
        {
            get
            {
                if (this.IsNotSelected(this.EdgeLength2MaterialUid))
                {
                    return this.notSelectedEdgingMaterial;
                }

                return this.edgingMaterials.GetMaterialByUID(this.EdgeLength2MaterialUid);
            }
        }

        private bool IsNotSelected(string materialUid)
        {
            // A null or empty UID means "no edging chosen" and is not looked up in the materials
            // list.
            return string.IsNullOrEmpty(materialUid);
        }

        /// <summary>
        /// Gets or sets the  length 1 material UID.
        /// </summary>
        public string EdgeLength1MaterialUid
        {
            get
            {
                return this.edgeLength1MaterialUid;
            }

            set
            {
                // Reassigning the same UID returns early, so a fallback name captured earlier is
                // kept even if the material has since been deleted or renamed.
                if (this.edgeLength1MaterialUid == value)
                {
                    return;
                }

                // The field must be set before EdgeLength1Material is read, since that getter
                // resolves the material from this same field.
                this.edgeLength1MaterialUid = value;

                // The fallback name is captured at assignment time so a readable name survives if
                // the edging material is later deleted; an empty UID stores the not-selected
                // material's name.
                this.EdgeLength1MaterialNameFallBack = this.GetMaterialName(
                    this.EdgeLength1Material);
            }
        }

        /// <summary>
        /// Gets or sets the  length 2 material UID.
        /// </summary>
        public string EdgeLength2MaterialUid
        {
            get
            {
                return this.edgeLength2MaterialUid;
            }

            set
            {
                if (this.edgeLength2MaterialUid == value)
                {
                    return;
                }

                this.edgeLength2MaterialUid = value;

                this.EdgeLength2MaterialNameFallBack = this.GetMaterialName(
                    this.EdgeLength2Material);
            }
        }

        /// <summary>
        /// Gets or sets the  width 1 material UID.
        /// </summary>
        public string EdgeWidth1MaterialUid
        {
            get
            {
                return this.edgeWidth1MaterialUid;
            }

            set
            {
                if (this.edgeWidth1MaterialUid == value)
                {
                    return;
                }

                this.edgeWidth1MaterialUid = value;

                this.EdgeWidth1MaterialNameFallBack = this.GetMaterialName(
                    this.EdgeWidth1Material);
            }
        }

        /// <summary>
        /// Gets or sets the  width 2 material UID.
        /// </summary>
        public string EdgeWidth2MaterialUid
        {
            get
            {
                return this.edgeWidth2MaterialUid;
            }

            set
            {
                if (this.edgeWidth2MaterialUid == value)
                {
                    return;
                }

                this.edgeWidth2MaterialUid = value;
                
                this.EdgeWidth2MaterialNameFallBack = this.GetMaterialName(
                    this.EdgeWidth2Material);
            }
        }

        /// <summary>
        /// Turns a missing material or a null name into an empty string, so fallback names are
        /// never null once set through a UID setter.
        /// </summary>
        private string GetMaterialName(IMaterial material)
        {
            var a = string.Empty;
            if (material != null)
            {
                a = material.Name ?? string.Empty;
            }

            return a;
        }

        /// <summary>
        /// The generated material details.
        /// </summary>
        /// <param name="materialUID">
        /// The material uid.
        /// </param>
        /// <param name="edgeLength1MaterialUID">
        /// The edge length 1 material uid.
        /// </param>
        /// <param name="edgeLength2MaterialUID">
        /// The edge length 2 material uid.
        /// </param>
        /// <param name="edgeWidth1MaterialUID">
        /// The edge width 1 material uid.
        /// </param>
        /// <param name="edgeWidth2MaterialUID">
        /// The edge width 2 material uid.
        /// </param>
        /// <param name="height">
        /// The height.
        /// </param>
        /// <param name="width">
        /// The width.
        /// </param>
        /// <param name="heightBeforeEdging">
        /// The height before edging.
        /// </param>
        /// <param name="widthBeforeEdging">
        /// The width before edging.
        /// </param>
        /// <param name="quantity">
        /// The quantity.
        /// </param>
        /// <param name="jobInputItemUID">
        /// The job input item uid.
        /// </param>
        /// <param name="notes">
        /// The notes.
        /// </param>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="rotateOptions">
        /// The rotate options.
        /// </param>
        /// <param name="holesWidth1">
        /// The holes width 1.
        /// </param>
        /// <param name="holesWidth2">
        /// The holes width 2.
        /// </param>
        /// <param name="holesLength1">
        /// The holes length 1.
        /// </param>
        /// <param name="holesLength2">
        /// The holes length 2.
        /// </param>
        /// <param name="groovingWidth1">
        /// The grooving width 1.
        /// </param>
        /// <param name="groovingWidth2">
        /// The grooving width 2.
        /// </param>
        /// <param name="groovingLength1">
        /// The grooving length 1.
        /// </param>
        /// <param name="groovingLength2">
        /// The grooving length 2.
        /// </param>
        public void SetMaterialDetails(
            string materialUID,
            string edgeLength1MaterialUID,
            string edgeLength2MaterialUID,
            string edgeWidth1MaterialUID,
            string edgeWidth2MaterialUID,
            double height,
            double width,
            double heightBeforeEdging,
            double widthBeforeEdging,
            int quantity,
            string jobInputItemUID,
            string notes,
            string name,
            CanRotateOptions rotateOptions,
            string holesWidth1,
            string holesWidth2,
            string holesLength1,
            string holesLength2,
            string groovingWidth1,
            string groovingWidth2,
            string groovingLength1,
            string groovingLength2,
            string rootParentUID)
        {
            // Each UID goes through its property setter, so every material name fallback is
            // refreshed here as well.
            this.MaterialUID = materialUID;
            // An edge UID equal to the one already stored is skipped by its setter and leaves its
            // fallback name as it was.
            this.EdgeLength1MaterialUid = edgeLength1MaterialUID;
            this.EdgeLength2MaterialUid = edgeLength2MaterialUID;
            this.EdgeWidth1MaterialUid = edgeWidth1MaterialUID;
            this.EdgeWidth2MaterialUid = edgeWidth2MaterialUID;
            this.Height = height;
            this.Width = width;
            this.HeightBeforeEdging = heightBeforeEdging;
            this.WidthBeforeEdging = widthBeforeEdging;
            this.Quantity = quantity;
            this.JobInputItemUID = jobInputItemUID;
            this.Notes = notes;
            this.Name = name;
            this.CanRotate = rotateOptions;
            this.HolesWidth1 = holesWidth1;
            this.HolesWidth2 = holesWidth2;
            this.HolesLength1 = holesLength1;
            this.HolesLength2 = holesLength2;
            this.GroovingWidth1 = groovingWidth1;
            this.GroovingWidth2 = groovingWidth2;
            this.GroovingLength1 = groovingLength1;
            this.GroovingLength2 = groovingLength2;
            this.RootParentUID = rootParentUID;
        }

        /// <summary>
        /// Never null: an unresolvable UID yields the select material, which makes the null check
        /// in the MaterialUID setter a formality.
        /// </summary>
        private IMaterial CurrentMaterial {
            get
            {
                // Falls back to the placeholder select material whenever the sheet material UID
                // cannot be resolved, so this property never reaches GetMaterialByUID with an
                // unknown UID.
                if (!this.sheetMaterials.CanGetMaterialByUID(this.MaterialUID))
                {
                    return this.selectMaterial;
                }

                return this.sheetMaterials.GetMaterialByUID(this.MaterialUID);
            }
        }

        /// <summary>
        /// Gets the material type image.
        /// </summary>
        public string MaterialTypeImage {
            get
            {
                // Always reads the same embedded resource, whatever the current material is.
                return EmbeddedResources.ResourceStrings.ReadString(420);
            }
        }

        /// <summary>
        /// Gets or sets the material uid.
        /// </summary>
        public string MaterialUID
        {
            get
            {
                return this.materialUid;
            }

            set
            {
                if (this.materialUid == value)
                {
                    return;
                }

                // The field is written before CurrentMaterial is read, because CurrentMaterial
                // looks up this.MaterialUID; reversing the order would store the name of the
                // previous material.
                this.materialUid = value;
                if (this.CurrentMaterial != null)
                {
                    // When the UID is unknown the placeholder select material is returned, so the
                    // fallback name becomes that placeholder's name rather than staying at the
                    // last real name.
                    this.MaterialNameFallBack = this.GetMaterialName(
                        this.CurrentMaterial);
                }
            }
        }
    }
}
