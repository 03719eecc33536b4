/// <summary>The Driver namespace.</summary>
namespace Dorrevia.HRV.Driver
{
    /// <summary>Namespace documentation.</summary>
    class NamespaceDoc { }
}
