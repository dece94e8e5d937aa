/*
 * Prism composite event whose payload is any object; the type adds nothing else.
 */
using Microsoft.Practices.Prism.Events;
namespace LorlaLia.Infrastructure.Implementations {

public class TrackInvalidLicensingLibrary : CompositePresentationEvent<object>
{

}
}
