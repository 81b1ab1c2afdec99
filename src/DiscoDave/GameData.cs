/*
 * Looks up character definitions by id and assembles characters. The character model is loaded
 * from Resources and instantiated together with a copy of a holder prefab. Its four limb
 * transforms are found by child name and passed with it to the holder's Character component.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DiscoDave
{
    public class GameData
    {
        private const string LEFT_ARM = "LeftArm";
        private const string RIGHT_ARM = "RightArm";
        private const string LEFT_LEG = "LeftLeg";
        private const string RIGHT_LEG = "RightLeg";
        private IEnumerable<CharacterDef> _allCharacters;
        private Character _characterHolderPrefab;

        public GameData(IEnumerable<CharacterDef> allCharacters, Character characterPrefab)
        {
            _allCharacters = allCharacters;
            _characterHolderPrefab = characterPrefab;
        }

        public GameObject PrefabForCharacter(CharacterDef character)
        {
            // Resources.Load gives null when nothing exists at PrefabPath, and the as-cast gives
            // null for an asset that is not a GameObject.
            return Resources.Load(character.PrefabPath) as GameObject;
        }

        public Character BuildCharacter(string characterId) {
            return BuildCharacter(GetCharacterDefById(characterId));
        }

        public CharacterDef GetCharacterDefById(string characterId) {
            // Returns the first definition with a matching id, or null when none matches.
            return _allCharacters.FirstOrDefault(x => 
                x.Id.Equals(characterId)
            );
        }

        public Character BuildCharacter(CharacterDef data)
        {
            var prefab = PrefabForCharacter(data);
            var character = GameObject.Instantiate(prefab);
            // The holder prefab is copied through its GameObject, and the Character component is
            // read from that copy, not from the prefab.
            var characterHolder = GameObject.Instantiate(_characterHolderPrefab.gameObject);

            var targetHolder = characterHolder.GetComponent<Character>();

            var targetCharacter = character.transform;
            // Transform.Find looks at direct children by name, so each limb must be an immediate
            // child with exactly this name; a missing limb comes back as null.
            var lArm = targetCharacter.Find(LEFT_ARM);
            var rArm = targetCharacter.Find(RIGHT_ARM);
            var lLeg = targetCharacter.Find(LEFT_LEG);
            var rLeg = targetCharacter.Find(RIGHT_LEG);

            targetHolder.Init(targetCharacter, lArm, rArm, lLeg, rLeg);

            return targetHolder;
        }
    }
}
