/*
 * Layout numbers for a scrolling list: item spacing, normal item scale and snapped item scale.
 */
namespace DiscoDave
{
    public struct ScrollLayoutParams
    {
        public float ItemSpacing;
        public float ItemNormalScale;
        public float ItemSnappedScale;
    }
}
