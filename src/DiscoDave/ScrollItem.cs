/*
 * Mutable record for one carousel slot, tying a character's definition, its fetched unlock state
 * and its UI wrapper together.
 */
namespace DiscoDave
{
    class ScrollItem
    {
        public CharacterDef CharacterData;
        public CharacterUnlockStats UnlockStats;
        public UICharacterWrapper UICharacter;
    }
}
