/*
 * Declares the application's Prism event types for import, export, printing, tab switching,
 * optimiser runs and statistics refreshes. Each class is an empty CompositePresentationEvent<T>
 * subclass, with T as the payload type. Publishers and subscribers reach the same event by asking
 * the event aggregator for the same type, so the class itself is the key.
 */
using System;
using Microsoft.Practices.Prism.Events;
using LorlaLia.Enums;
using LorlaLia.Infrastructure;

namespace LorlaLia.EventAgregator
{
    /// <summary>
    /// An object payload carries no typed data, so subscribers must cast it or ignore it.
    /// </summary>
    public class ExportCSVEvent : CompositePresentationEvent<object> { }
    public class ImportCSVEvent : CompositePresentationEvent<object> { }
    public class ImportLorlaLia1Event : CompositePresentationEvent<object> { }

    public class InputBoxRevalidateEvent : CompositePresentationEvent<object> { }
    
    public class PrintBatchLabelEvent : CompositePresentationEvent<object> { }
    
    public class MainViewTabSetEvent : CompositePresentationEvent<Int32> { }     // setting main tabbed window
    /// <summary>
    /// These two events carry a bool payload.
    /// </summary>
    public class OptimizerDrawResultsEvent : CompositePresentationEvent<bool> { }
    public class OptimizerReRunEvent : CompositePresentationEvent<bool> { }
    public class PrintLabelEvent : CompositePresentationEvent<object> { }
    public class PrintBatchReportEvent : CompositePresentationEvent<object> { }
    public class InputPieceAddEvent : CompositePresentationEvent<object> { }
    public class PrintReportEvent : CompositePresentationEvent<object> { }
    /// <summary>
    /// The payload is an OptionsTab value.
    /// </summary>
    public class ShowOptionsViewEvent : CompositePresentationEvent<OptionsTab> { }
    public class UpdateInputStatsEvent : CompositePresentationEvent<object> { }
    public class UpdateOptimizedStatsEvent : CompositePresentationEvent<object> { }
    public class UpdateOptimizedDiagramEvent : CompositePresentationEvent<object> { }
    public class UpdateOptimizedCommandEvent : CompositePresentationEvent<object> { }
}
