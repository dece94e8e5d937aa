/*
 * Backs the panel preview of the panel dialog: the panel's size texts, its four edging names, and
 * the holes and grooving drawn by the preview renderers. It re-reads everything whenever the
 * dialog publishes a change of the panel's size or of one of its sides. Text the renderers cannot
 * draw is handed to the exception handler and leaves that drawing empty.
 */
using System;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.EventAggregation;
using LorlaLia.Handlers;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.OptimizationRender.Interfaces;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.InputItems.Plugins.Panel
{
    public class PanelPreviewViewModel : ViewModelBase
    {
        private readonly PanelInputItem _panelInputItem;
        private readonly IMaterials<IEdgingMaterial> _edgingMaterials;
        private readonly IConvertMeasurementToText _convertMeasurementToText;
        private readonly IPanelPreviewGroovingRenderer _groovingRenderer;
        private readonly IPanelPreviewHoleRenderer _holeRenderer;
        private readonly IExceptionHandler _exceptionHandler;

        public PanelPreviewViewModel(PanelInputItem panelInputItem, IMaterials<IEdgingMaterial> edgingMaterials, IEventAggregator eventAggregator,
            IConvertMeasurementToText convertMeasurementToText, IPanelPreviewGroovingRenderer groovingRenderer, IPanelPreviewHoleRenderer holeRenderer,
            IExceptionHandler exceptionHandler)
        {
            _panelInputItem = panelInputItem;
            _edgingMaterials = edgingMaterials;
            _convertMeasurementToText = convertMeasurementToText;
            _groovingRenderer = groovingRenderer;
            _holeRenderer = holeRenderer;
            _exceptionHandler = exceptionHandler;
            _groovingRenderer.Initialize();
            _holeRenderer.Initialize();
            eventAggregator.GetEvent<InputPanelHeightChangeEvent>().Subscribe(Refresh);
            eventAggregator.GetEvent<InputPanelWidthChangeEvent>().Subscribe(Refresh);
            eventAggregator.GetEvent<InputPanelLength1ChangeEvent>().Subscribe(Refresh);
            eventAggregator.GetEvent<InputPanelLength2ChangeEvent>().Subscribe(Refresh);
            eventAggregator.GetEvent<InputPanelWidth1ChangeEvent>().Subscribe(Refresh);
            eventAggregator.GetEvent<InputPanelWidth2ChangeEvent>().Subscribe(Refresh);
        }

        public string Length { get { return _convertMeasurementToText.ConvertBaseMeasureToString(_panelInputItem.Height); } }
        public string Width { get { return _convertMeasurementToText.ConvertBaseMeasureToString(_panelInputItem.Width); } }
        public string EdgeLength1 { get { return EdgingName(_panelInputItem.EdgeLength1MaterialUID); } }
        public string EdgeLength2 { get { return EdgingName(_panelInputItem.EdgeLength2MaterialUID); } }
        public string EdgeWidth1 { get { return EdgingName(_panelInputItem.EdgeWidth1MaterialUID); } }
        public string EdgeWidth2 { get { return EdgingName(_panelInputItem.EdgeWidth2MaterialUID); } }

        public object Holes
        {
            get
            {
                return Render(() => _holeRenderer.RenderHoles(_panelInputItem.Width, _panelInputItem.Height, _panelInputItem.HolesLength1,
                    _panelInputItem.HolesLength2, _panelInputItem.HolesWidth1, _panelInputItem.HolesWidth2));
            }
        }

        public object Grooving
        {
            get
            {
                return Render(() => _groovingRenderer.RenderGroovingLines(_panelInputItem.Width, _panelInputItem.Height, _panelInputItem.GroovingLength1,
                    _panelInputItem.GroovingLength2, _panelInputItem.GroovingWidth1, _panelInputItem.GroovingWidth2));
            }
        }

        private object Render(Func<object> draw)
        {
            try
            {
                return draw();
            }
            catch (Exception exception)
            {
                _exceptionHandler.HandleQuietly(exception);
                return null;
            }
        }

        private string EdgingName(string uid)
        {
            var edgingMaterial = _edgingMaterials.TryGetMaterialByUID(uid);
            return edgingMaterial == null ? string.Empty : edgingMaterial.Name;
        }

        private void Refresh(object sender)
        {
            OnPropertyChanged(string.Empty);
        }
    }
}
