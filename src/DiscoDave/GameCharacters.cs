/*
 * Declares a fixed set of shared CharacterDef instances, each built from a name, an uppercase text
 * split over lines by \n and a path under Characters/. All gathers them into one array in its own
 * order. Static field initializers run top to bottom, so All must stay below every field it lists.
 */
namespace DiscoDave
{
    public static class GameCharacters
    {
        /// <summary>
        /// Empty is built like the others but is not listed in All, so code walking All never
        /// reaches it.
        /// </summary>
        public static CharacterDef Empty = new CharacterDef(string.Empty, string.Empty, string.Empty);
        /// <summary>
        /// The second argument is not always the first in capitals: Sven, Hacker, Ian Tavoltra,
        /// Soldier Man, Royal Guard and Darrel Barrel use different wording there, so neither text
        /// can be derived from the other.
        /// </summary>
        public static CharacterDef DiscoDave = new CharacterDef("Disco Dave", "DISCO\nDAVE", @"Characters/DiscoDave");
        public static CharacterDef AmazonWarrior = new CharacterDef("Grindy Gladiatrix", "GRINDY\nGLADIATRIX", @"Characters/AmazonWarrior");
        public static CharacterDef Cleopatria = new CharacterDef("Cobra Cleo", "COBRA\nCLEO", @"Characters/Cleopatria");
        public static CharacterDef CopterGupta = new CharacterDef("Copter Gupta", "COPTER\nGUPTA", @"Characters/CopterGupta");
        public static CharacterDef Dafin = new CharacterDef("Dancy Daphne", "DANCY\nDAPHNE", @"Characters/Dafin");
        public static CharacterDef Dino = new CharacterDef("Dynamite Dino", "DYNAMITE\nDINO", @"Characters/Dino");
        public static CharacterDef Flamingo = new CharacterDef("Flamboyant Flamingo", "FLAMBOYANT\nFLAMINGO", @"Characters/Flamingo");
        public static CharacterDef FunkyFrank = new CharacterDef("Funky Frank", "FUNKY\nFRANK", @"Characters/FunkyFrank");
        public static CharacterDef Lion = new CharacterDef("Litefeet Leo", "LITEFEET\nLEO", @"Characters/Lion");
        public static CharacterDef MercurialFreddie = new CharacterDef("Mercurial Freddie", "MERCURIAL\nFREDDIE", @"Characters/MercurialFreddie");
        public static CharacterDef Penguin = new CharacterDef("Frosty Fahrenheit", "FROSTY\nFAHRENHEIT", @"Characters/Penguin");
        public static CharacterDef Picard = new CharacterDef("Jolly Jean-Luc", "JOLLY\nJEAN-LUC", @"Characters/Picard");
        public static CharacterDef ProperLady = new CharacterDef("Cherry Poppins", "CHERRY\nPOPPINS", @"Characters/ProperLady");
        public static CharacterDef PunkRockPenny = new CharacterDef("Pogo Penny", "POGO\nPENNY", @"Characters/PunkRockPenny");
        public static CharacterDef Skeleton = new CharacterDef("Skillful Skellington", "SKILLFUL\nSKELLINGTON", @"Characters/Skeleton");
        /// <summary>
        /// Skrixell's second text has no \n, so it stays on one line while every other entry's
        /// splits into two.
        /// </summary>
        public static CharacterDef Skrixell = new CharacterDef("Skrixell", "SKRIXELL", @"Characters/Skrixell");
        public static CharacterDef TechnoViking = new CharacterDef("Techno Viking", "TECHNO\nVIKING", @"Characters/TechnoViking");
        public static CharacterDef TinaTurntable = new CharacterDef("Tina Turntable", "TINA\nTURNTABLE", @"Characters/TinaTurntable");
        public static CharacterDef UndeadPunk = new CharacterDef("Anarchy Abercrombie", "ANARCHY\nABERCROMBIE", @"Characters/UndeadPunk");
        public static CharacterDef Witch = new CharacterDef("Waltzy Witch", "WALTZY\nWITCH", @"Characters/Witch");
        public static CharacterDef Wizzard = new CharacterDef("Wonky Wizard", "WONKY\nWIZARD", @"Characters/Wizzard");
        /// <summary>
        /// Sven and Hacker are the only entries passing a fourth argument, and that text also uses
        /// \n for a line break.
        /// </summary>
        public static CharacterDef Sven = new CharacterDef("Sven", "SWIRLY\nSVEN", @"Characters/Sven", "VISIT ASGARD RUN\nTO UNLOCK");
        public static CharacterDef FootballPlayer = new CharacterDef("Touchdown Timmy", "TOUCHDOWN\nTIMMY", @"Characters/FootballPlayer");
        public static CharacterDef NimbleNinja = new CharacterDef("Nightclub Ninja", "NIGHTCLUB\nNINJA", @"Characters/NimbleNinja");
        public static CharacterDef Hacker = new CharacterDef("Hacker", "ANONYMOUS\nANDY", @"Characters/Hacker", "SECRET\nCHARACTER");
        public static CharacterDef PolkaPolly = new CharacterDef("Polka Polly", "POLKA\nPOLLY", @"Characters/PolkaPolly");
        public static CharacterDef DarrelBarrel = new CharacterDef("Darrel Barrel", "BARREL\nDARREL", @"Characters/DarrelBarrel");
        public static CharacterDef IanTavoltra = new CharacterDef("Ian Tavoltra", "TONY\nTAVOLTRA", @"Characters/IanTavoltra");
        /// <summary>
        /// Path folders need not match the field name: SoldierMan points to Characters/Soldier.
        /// </summary>
        public static CharacterDef SoldierMan = new CharacterDef("Soldier Man", "SERGEANT\nSTEVE", @"Characters/Soldier");
        public static CharacterDef RoyalGuard = new CharacterDef("Royal Guard", "BUCKINGHAM\nBEN", @"Characters/RoyalGuard");

        /// <summary>
        /// Holds the 30 fields above except Empty, ordered differently from their declarations, so
        /// index 0 is DiscoDave and index 1 is Sven. A new character field is missing from this
        /// array until it is added here. If this line moved above any field it names, it would
        /// capture null for that field.
        /// </summary>
        public static CharacterDef[] All = new[] {DiscoDave, Sven, Hacker, PolkaPolly, DarrelBarrel, IanTavoltra, RoyalGuard, SoldierMan, FootballPlayer, NimbleNinja, AmazonWarrior, Lion, CopterGupta, Cleopatria, Picard, Dafin, Dino, FunkyFrank, PunkRockPenny, Flamingo, MercurialFreddie, ProperLady, Penguin, Skeleton, TinaTurntable, Wizzard, UndeadPunk, Witch, Skrixell, TechnoViking};
    }
}
