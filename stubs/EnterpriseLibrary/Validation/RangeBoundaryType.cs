// Stand-in for Enterprise Library's Validation Application Block: how a bound of a validated range is treated.
namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    public enum RangeBoundaryType
    {
        Inclusive
    }
}
