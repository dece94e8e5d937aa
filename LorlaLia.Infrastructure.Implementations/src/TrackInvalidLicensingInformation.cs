/*
 * Empty Prism composite event type that publishers and subscribers share, with an object payload.
 */
using Microsoft.Practices.Prism.Events;
namespace LorlaLia.Infrastructure.Implementations {
public class TrackInvalidLicensingInformation : CompositePresentationEvent<object> {}
}
