/*
 * Two quality tiers, Mobile and Standard, with explicit integer values.
 */
namespace AmplifyColor
{
    public enum Quality
    {
        Mobile = 0,
        Standard = 1,
    }
}
