/*
 * Describes a four-part version with Major, Minor, Build and Revision, a comparison returning a
 * decimal, and a string form.
 */
namespace LorlaLia.Interfaces
{
    public interface IVersion
    {
        decimal CompareTo(IVersion compare);

        int Major { get; }

        int Minor { get; }

        int Build { get; }

        int Revision { get; }

        string ToString();
    }
}
