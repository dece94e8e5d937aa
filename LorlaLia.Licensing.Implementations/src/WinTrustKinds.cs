namespace Licensing
{
    internal enum ProviderKind : uint
    {
    }

    internal enum ActionKind : uint
    {
    }

    internal enum TrustFlagValues : uint
    {
    }

    internal enum StateKind : uint
    {
    }

    internal enum ScopeKind : uint
    {
    }

    internal enum ProviderType : uint
    {
    }
}
