/*
 * Holds a drawn character definition together with a flag named IsNew.
 */
namespace DiscoDave
{
    public struct LotteryExtraction
    {
        public CharacterDef Character { get; set; }
        public bool IsNew { get; set;}
    }
}
