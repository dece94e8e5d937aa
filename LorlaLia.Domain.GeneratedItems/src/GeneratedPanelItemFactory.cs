/*
 * Builds panel items in three ways: blank with default values, copied from an existing item, or
 * filled from material and edge details. CreateBlank is the base. It builds a GeneratedPanelItem
 * from the injected material services, gives it a new UID, clears its text fields and takes its
 * rotation and edging behaviour from the panel input settings. The Create overloads start from a
 * blank item and then set material details. CreateNewItemOffExisting copies through CopyExisting
 * and then swaps in a fresh UID. CopyExisting rebuilds the static AutoMapper configuration on
 * every call.
 */
namespace LorlaLia.Domain.GeneratedItems
{
    using AutoMapper;

    using LorlaLia.Domain.GeneratedItems.Interfaces;
    using LorlaLia.Domain.Materials.Interfaces;
    using LorlaLia.Infrastructure.Interfaces;
    using LorlaLia.Settings.Interfaces;

    public class GeneratedPanelItemFactory : IGeneratedItemPanelFactory
    {
        /// <summary>
        /// These material services are handed to every GeneratedPanelItem this factory builds,
        /// whether it is blank or copied.
        /// </summary>
        private readonly IMaterials<IEdgingMaterial> _edgingMaterials;
        private readonly IMaterials<ISheetMaterial> _sheetMaterials;
        /// <summary>
        /// Supplies the UIDs for blank items and for new items made off existing ones, because
        /// CopyExisting keeps the original's UID.
        /// </summary>
        private readonly IUIDFactory _uidFactory;
        private readonly INotSelectedEdgingMaterial _notSelectedEdgingMaterial;
        private readonly ISelectMaterial _selectMaterial;
        /// <summary>
        /// Read only in CreateBlank, for the default rotation and edging choices.
        /// </summary>
        private readonly IInputItemPanelSettings _inputItemPanelSettings;

        public GeneratedPanelItemFactory(
            IMaterials<IEdgingMaterial> edgingMaterials,
            IMaterials<ISheetMaterial> sheetMaterials,
            IUIDFactory uidFactory,
            INotSelectedEdgingMaterial notSelectedEdgingMaterial,
            ISelectMaterial selectMaterial,
            IInputItemPanelSettings inputItemPanelSettings)
        {
            _edgingMaterials = edgingMaterials;
            _sheetMaterials = sheetMaterials;
            _uidFactory = uidFactory;
            _notSelectedEdgingMaterial = notSelectedEdgingMaterial;
            _selectMaterial = selectMaterial;
            _inputItemPanelSettings = inputItemPanelSettings;
        }

        /// <summary>
        /// Returns a new GeneratedPanelItem carrying the original's mapped values, UID included.
        /// The original must be an IGeneratedPanelItem, or the cast throws InvalidCastException.
        /// </summary>
        public IGeneratedItem CopyExisting(IGeneratedItem original)
        {
            // reset the mapper otherwise we will get an unhandled exception
            //regarding types already created/being mapped:
            // https://github.com/AutoMapper/AutoMapper/wiki/Lists-and-Arrays
            Mapper.Reset();
            // Interfaces cannot be instantiated, so ConstructUsing tells the mapper to build the
            // target through the same constructor CreateBlank uses. The copy therefore gets this
            // factory's material services. Reset clears every map on the static Mapper, so this
            // map is the only one left after the call.
            Mapper.CreateMap<IGeneratedPanelItem, IGeneratedPanelItem>().ConstructUsing((ResolutionContext x) => new GeneratedPanelItem(_edgingMaterials, _sheetMaterials, _notSelectedEdgingMaterial, _selectMaterial));
            var result = Mapper.Map<IGeneratedPanelItem, IGeneratedPanelItem>((IGeneratedPanelItem)original);
            
            return result;
        }

        /// <summary>
        /// Defaults: width and height 0, quantity 1, priority 1, and every text and UID field empty
        /// except the freshly created UID.
        /// </summary>
        public IGeneratedItem CreateBlank()
        {
            IGeneratedPanelItem result = new GeneratedPanelItem(_edgingMaterials, _sheetMaterials, _notSelectedEdgingMaterial, _selectMaterial);
            result.UID = _uidFactory.Create();
            result.Name = string.Empty;
            result.Width = 0;
            result.Height = 0;
            result.Quantity = 1;
            result.Notes = string.Empty;
            result.ReportTags = string.Empty;
            result.GroovingWidth1 = string.Empty;
            result.GroovingWidth2 = string.Empty;
            result.GroovingLength1 = string.Empty;
            result.GroovingLength2 = string.Empty;
            result.HolesWidth1 = string.Empty;
            result.HolesWidth2 = string.Empty;
            result.HolesLength1 = string.Empty;
            result.HolesLength2 = string.Empty;
            result.Note1 = string.Empty;
            result.Note2 = string.Empty;
            result.Note3 = string.Empty;
            result.Note4 = string.Empty;
            result.Group = string.Empty;
            result.Name = string.Empty;

            // Each matching option is copied across. A settings value that matches no case leaves
            // CanRotate as the GeneratedPanelItem constructor set it.
            switch ((Optimize.Interfaces.CanRotateOptions)_inputItemPanelSettings.PieceRotationType)
            {
                case Optimize.Interfaces.CanRotateOptions.IfNoGrain:
                    result.CanRotate = Optimize.Interfaces.CanRotateOptions.IfNoGrain;
                    break;
                case Optimize.Interfaces.CanRotateOptions.Yes:
                    result.CanRotate = Optimize.Interfaces.CanRotateOptions.Yes;
                    break;
                case Optimize.Interfaces.CanRotateOptions.No:
                    result.CanRotate = Optimize.Interfaces.CanRotateOptions.No;
                    break;
            }

            // Of the two edging options, only IncludeEdgeInCutLength sets IncludeEdgingThickness
            // to true. Any other value leaves the constructor's value.
            switch ((PanelEdgingOptions)_inputItemPanelSettings.PieceEdgingType)
            {
                  case PanelEdgingOptions.IncludeEdgeNotExcludeInCutList:
                    result.IncludeEdgingThickness = false;
                    break;
                case PanelEdgingOptions.IncludeEdgeInCutLength:
                    result.IncludeEdgingThickness = true;  // includes in the cut length
                    break;
            }

            // The material and edge material UIDs start empty. The Create overloads fill them in
            // afterwards, either with the material alone or through SetMaterialDetails.
            result.EdgeLength1MaterialUid = string.Empty;
            result.EdgeLength2MaterialUid = string.Empty;
            result.EdgeWidth1MaterialUid = string.Empty;
            result.EdgeWidth2MaterialUid = string.Empty;
            result.Priority = 1;

            result.MaterialUID = string.Empty;

            return result;
        }

        public IGeneratedItem CreateNewItemOffExisting(IGeneratedItem original)
        {
            // The copy still has the original's UID, so it gets a new one here. Otherwise two
            // items would share an identifier.
            IGeneratedItem newExisting = this.CopyExisting(original);
            newExisting.UID = this._uidFactory.Create();
            return newExisting;
        }

        /// <summary>
        /// Only MaterialUID differs from a blank item. A null material throws when its UID is read.
        /// </summary>
        public IGeneratedItem Create(IMaterial material)
        {
            IGeneratedItem generatedItem = this.CreateBlank();
            generatedItem.MaterialUID = material.UID;
            return generatedItem;
        }

        public IGeneratedItem Create(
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
            Optimize.Interfaces.CanRotateOptions rotateOptions,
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
            // The cast holds because CreateBlank always builds a GeneratedPanelItem. Starting from
            // a blank item means fields that SetMaterialDetails does not take, such as Priority
            // and IncludeEdgingThickness, keep their blank defaults and settings-driven values.
            IGeneratedPanelItem newGeneratedItem = (IGeneratedPanelItem)this.CreateBlank();
            newGeneratedItem.SetMaterialDetails(
                materialUID,
                edgeLength1MaterialUID,
                edgeLength2MaterialUID,
                edgeWidth1MaterialUID,
                edgeWidth2MaterialUID,
                height,
                width,
                heightBeforeEdging,
                widthBeforeEdging,
                quantity,
                jobInputItemUID,
                notes,
                name,
                rotateOptions,
                holesWidth1,
                holesWidth2,
                holesLength1,
                holesLength2,
                groovingWidth1,
                groovingWidth2,
                groovingLength1,
                groovingLength2,
                rootParentUID);
            return newGeneratedItem;
        }
    }
}
