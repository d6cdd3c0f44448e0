/*
 * Renames and relabels the game's items and equipment and, while unlockAll is true, makes normally
 * undroppable ones droppable. Awake subscribes two handlers to the Events hooks, so a handler runs
 * when the game passes its item or equipment definition array to the catalog setter. Each handler
 * walks the array and adjusts the drop rules. It then looks each def's name up in remappedItems or
 * remappedEquipment, copies any non-null strings into the def's name, pickup, description and lore
 * tokens, and passes the array on to the original method. The two flags are fields read when the
 * hook fires, so their values at that moment decide what happens.
 */
using BepInEx;
using RoR2;
using System.Collections.Generic;

namespace PotentialDownfall
{
	/// <summary>
	/// BepInDependency makes BepInEx load the plugin with the given GUID before this one, and
	/// BepInPlugin supplies this plugin's GUID, display name and version.
	/// </summary>
	[BepInDependency("com.bepis.r2api")]
	[BepInPlugin("net.EvsaVex.PotentialDownfall", "Potential Downfall", "0.0.2")]
	public class PotentialDownfall : BaseUnityPlugin
	{
		/// <summary>
		/// When true, each hook first calls the original method with the output of RandomizeItems
		/// or RandomizeEquipment; it starts false, and with that value those calls are skipped.
		/// </summary>
		private bool randomized = false;

		/// <summary>
		/// Gates the drop changes: NoTier items become Tier3, the WorldUnique tag is stripped, and
		/// equipment with canDrop false is made droppable; the renaming does not depend on it.
		/// </summary>
		private bool unlockAll = true;
		/// <summary>
		/// Maps an ItemDef.name to its replacement text. The lookup uses the default string
		/// comparer, so keys must match the def name exactly, including case. A key repeated in
		/// this initializer would throw when the plugin object is constructed, because collection
		/// initializers call Add. Entries built with two strings leave lore null, so the hook keeps
		/// the game's own lore token for them, while three-string entries such as AlienHead replace
		/// it too.
		/// </summary>
		private readonly Dictionary<string, RemappedItemDef> remappedItems = new Dictionary<string, RemappedItemDef>()
		{
			{ "AACannon", new RemappedItemDef("anti hair canon", "shoot down the little bitch") },
			{ "AdaptiveArmor", new RemappedItemDef("healthy good boy", "no mom, im not a dog, im a man dog\na mog, if you will") },
			{ "AlienHead", new RemappedItemDef("gimmie sum head", "head me or die", "he gave head and die") },
			{ "ArmorPlate", new RemappedItemDef("0 fucking damage", "HAHAHAHAHAHAHAHA") },
			{ "ArmorReductionOnHit", new RemappedItemDef("horny hammer", "say goodbye to horny with the new hornyhammer™ patent pending") },
			{ "ArtifactKey", new RemappedItemDef("the best item in game", "\"no! dont use me on the thing! please!\"") },
			{ "AttackSpeedOnCrit", new RemappedItemDef("sexually predatory instincts", "you can now see children through walls\n<style=cIsDamage>+1 child per stack</style>") },
			{ "AutoCastEquipment", new RemappedItemDef("the jester was drowned", "im not sure and i honestly dont know if i want to be sure") },
			{ "Bandolier", new RemappedItemDef("obviously squid poglip", "dont doubt me, bitch") },
			{ "BarrierOnKill", new RemappedItemDef("tooch", "<style=cMono>___         ___\n |  /¯\\ /¯\\  |\n |  \\_/ \\_/  |\n</style>") },
			{ "BarrierOnOverHeal", new RemappedItemDef("beegis", "what's this? a handsome family picnic, woefully underpopulated with <style=cIsHealing>bees</style>? a large influx of <style=cIsHealing>bees</style> should put a stop to that") },
			{ "Bear", new RemappedItemDef("haha squishy bear", "haha squishy bear go brrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrrr") },
			{ "BeetleGland", new RemappedItemDef("yo is that winston from overwatch", "<style=cIsDamage>winston</style>: overwatch") },
			{ "Behemoth", new RemappedItemDef("crocket launcher", "more like BRUHhemoth") },
			{ "BleedOnHit", new RemappedItemDef("blit", ".") },
			{ "BleedOnHitAndExplode", new RemappedItemDef("oh no my spleen", "it hurts so bad :(") },
			{ "BonusGoldPackOnKill", new RemappedItemDef("gnome", "\"we're not just gnoming any old chum\"\n<style=cIsUtility>4%</style> chance to get gnomed\n<style=cIsUtility>+4%</style> per stack") },
			{ "BoostAttackSpeed", new RemappedItemDef("back speed", "something something land swimming in the olympics") },
			{ "BoostDamage", new RemappedItemDef("bamage", "bam, mage") },
			{ "BoostEquipmentRecharge", new RemappedItemDef("does this even exist?", "i thought it was called fuel cell") },
			{ "BoostHp", new RemappedItemDef("is this a <style=cIsUtility>pearl</style>", "probably not") },
			{ "BossDamageBonus", new RemappedItemDef("bullet", "bullet") },
			{ "BounceNearby", new RemappedItemDef("sentient MEAT", "GAAAAAH WHAT AM I FIGHTING FOR BLAAAAAA") },
			{ "BurnNearby", new RemappedItemDef("everything is on fire", "help") },
			{ "CaptainDefenseMatrix", new RemappedItemDef("deletos", "if youre reading this i hate you") },
			{ "ChainLightning", new RemappedItemDef("pukelele", "anyway heres wonderwall") },
			{ "Clover", new RemappedItemDef("100% skill", "you heard me") },
			{ "CooldownOnCrit", new RemappedItemDef("wing", "flap flap flap") },
			{ "CrippleWardOnLevel", new RemappedItemDef("sad banner?", "i dont even fucking know") },
			{ "CritGlasses", new RemappedItemDef("red", "i see fields of red\nred roses, too\nand i think to myself\ni see red") },
			{ "CritHeal", new RemappedItemDef("fuck off", "im not even real") },
			{ "Crowbar", new RemappedItemDef("wow, gordon freeman", "sometimes, i dream about cheese") },
			{ "CutHp", new RemappedItemDef("i dont even have a name yet", ":(") },
			{ "Dagger", new RemappedItemDef("stebbin tiem", "chop") },
			{ "DeathMark", new RemappedItemDef("fan-o-war", "its the stupid bat that does <style=cIsDamage>2</style> damage") },
			{ "DrizzlePlayerHelper", new RemappedItemDef("only losers play on drizzle", "bitch") },
			{ "EnergizedOnEquipmentUse", new RemappedItemDef("worn", "big tooty") },
			{ "EquipmentMagazine", new RemappedItemDef("more drink noises", "a perfect gift for that special alcoholic in your life") },
			{ "ExecuteLowHealthElite", new RemappedItemDef("the french revolution", "vive la france") },
			{ "ExplodeOnDeath", new RemappedItemDef("will o wisp", "a shitty pokemon move idk") },
			{ "ExtraLife", new RemappedItemDef("backstreet's back", "alright") },
			{ "ExtraLifeConsumed", new RemappedItemDef("backstreet's gone", "F") },
			{ "FallBoots", new RemappedItemDef("booties", "press <style=cIsUtility>E</style> to die instantly") },
			{ "Feather", new RemappedItemDef("poopoo feather", "big dumpy") },
			{ "FireRing", new RemappedItemDef("mcdonalds", "ba da ba ba ba\nim lovin it") },
			{ "FireballsOnHit", new RemappedItemDef("merforator", "blargh") },
			{ "Firework", new RemappedItemDef("buffered fully charged popoff", "kills everyone you love") },
			{ "FlatHealth", new RemappedItemDef("shmeat", "taste the rainbow, bitch") },
			{ "FocusConvergence", new RemappedItemDef("any% speedrun thing", "go fast for small time") },
			{ "Ghost", new RemappedItemDef("gost", "spooky") },
			{ "GhostOnKill", new RemappedItemDef("the mask starring jim carrey", "Stanley, a meek bank employee, turns into an eccentric and maniacal green-skinned superhero who can bend reality, after wearing a wooden mask that was created by Loki, the Norse god of mischief.") },
			{ "GoldOnHit", new RemappedItemDef("brown", "brown") },
			{ "HeadHunter", new RemappedItemDef("heretic instadeath", "kill stuff to die instantly") },
			{ "HealOnCrit", new RemappedItemDef("soviet sicle", "welcome to the rice fields, motherfucker") },
			{ "HealthDecay", new RemappedItemDef("bird man but worse", "lol") },
			{ "HealWhileSafe", new RemappedItemDef("daring worm", "dont heal, stay in combat") },
			{ "Hoof", new RemappedItemDef("foot", "feet make go fasty fast") },
			{ "IceRing", new RemappedItemDef("donald's brand", "look with your special eyes...") },
			{ "Icicle", new RemappedItemDef("tumblr", "lmao gotem") },
			{ "IgniteOnKill", new RemappedItemDef("jerrycan of lube", "<style=cIsHealing>*shlop*</style>") },
			{ "IncreaseHealing", new RemappedItemDef("nice rack, bro", "lol now you look like a moose") },
			{ "Incubator", new RemappedItemDef("long egg", "legg") },
			{ "Infusion", new RemappedItemDef("blood", "blood") },
			{ "InvadingDoppelganger", new RemappedItemDef("your evil twin", "hes a comin for you") },
			{ "JumpBoost", new RemappedItemDef("whale", "yeet") },
			{ "KillEliteFrenzy", new RemappedItemDef("brain socks", "nice and warm...") },
			{ "Knurl", new RemappedItemDef("geodude", "pokemon") },
			{ "LaserTurbine", new RemappedItemDef("beyblade", "let it <style=cIsDamage>RIP</style>") },
			{ "LevelBonus", new RemappedItemDef("what the fuck", "is this") },
			{ "LightningStrikeOnHit", new RemappedItemDef("cherforator", "image actually being a thing\ncould never be me") },
			{ "LunarBadLuck", new RemappedItemDef("aerian genes", "i found them playing mein kraft") },
			{ "LunarDagger", new RemappedItemDef("ow glass", "goes ow") },
			{ "LunarPrimaryReplacement", new RemappedItemDef("bird mans left hand", "flap") },
			{ "LunarSecondaryReplacement", new RemappedItemDef("bird mans right hand", "flop") },
			{ "LunarSpecialReplacement", new RemappedItemDef("bird mans head", "fleep") },
			{ "LunarTrinket", new RemappedItemDef("anal beads", "gross, theres still <style=cIsUtility>debris</style> on it") },
			{ "LunarUtilityReplacement", new RemappedItemDef("bird mans nuts", "fwop") },
			{ "MageAttunement", new RemappedItemDef("magic man", "he threw all of mars under the bus") },
			{ "Medkit", new RemappedItemDef("medic", "slap my doctor\nslap it now") },
			{ "MinionLeash", new RemappedItemDef("meash", "meow") },
			{ "Missile", new RemappedItemDef("america", "fuck yeah") },
			{ "MonsoonPlayerHelper", new RemappedItemDef("go away nerd", "you dont need this") },
			{ "MonstersOnShrineUse", new RemappedItemDef("moose", "moo") },
			{ "Mushroom", new RemappedItemDef("bungus", "THE bingy scrungus") },
			{ "NearbyDamageBonus", new RemappedItemDef("d8", "throw it at your enemies\nthrow it at your friends\nno one will like it") },
			{ "NovaOnHeal", new RemappedItemDef("twitters opinion", "it will kill us all", "\"twitter really is the bane of my existence\"\n- Albert Einstein, 1832", "NoveOnHeal") },
			{ "NovaOnLowHealth", new RemappedItemDef("gloop", "glop") },
			{ "ParentEgg", new RemappedItemDef("pegg", "pong egg") },
			{ "Pearl", new RemappedItemDef("pearl", "its a pearl") },
			{ "PersonalShield", new RemappedItemDef("person shield", "it shields person") },
			{ "Phasing", new RemappedItemDef("the motherfucker 5000", "only a dollar") },
			{ "Plant", new RemappedItemDef("dante", "blease blay dee em beef stew") },
			{ "PlantOnHit", new RemappedItemDef("pit kid icarus", "pit: kid icarus") },
			{ "PlasmaCore", new RemappedItemDef("plore", "if you will") },
			{ "RandomDamageZone", new RemappedItemDef("sailor mercury", "Hg") },
			{ "RepeatHeal", new RemappedItemDef("clorbsoom", "kers biss mulf...er") },
			{ "RoboBallBuddy", new RemappedItemDef("rolie polie olie", "hes small and fat and round") },
			{ "ScrapGreen", new RemappedItemDef("premium junk", "") },
			{ "ScrapRed", new RemappedItemDef("SUPREME® junk", "") },
			{ "ScrapWhite", new RemappedItemDef("junk", "") },
			{ "ScrapYellow", new RemappedItemDef("gross piss junk", "wow what the fuck why would you throw that away") },
			{ "SecondarySkillMagazine", new RemappedItemDef("bag", "make go bang but more") },
			{ "Seed", new RemappedItemDef("leed", "everybody needs a leed") },
			{ "ShieldOnly", new RemappedItemDef("beedles curse", "toxic to birds") },
			{ "ShinyPearl", new RemappedItemDef("gross dull stone", "completely unimportant") },
			{ "ShockNearby", new RemappedItemDef("my 2033 tesla hearse", "i once used it to race the ice cream man through a small church") },
			{ "SiphonOnLowHealth", new RemappedItemDef("murn", "best item in the game dont @ me") },
			{ "SkullCounter", new RemappedItemDef("skounter", "rounter") },
			{ "SlowOnHit", new RemappedItemDef("corn bubble", "tastes like <style=cIsDamage>cron</style>") },
			{ "SprintArmor", new RemappedItemDef("john america", "some say hes a captain") },
			{ "SprintBonus", new RemappedItemDef("muscles make the body move", "musclesmakethebodymove.jpg") },
			{ "SprintOutOfCombat", new RemappedItemDef("bdsm", "hurts so good") },
			{ "SprintWisp", new RemappedItemDef("ghost feet", "where are they i cant see them") },
			{ "Squid", new RemappedItemDef("squolyp", "some say the squid pog lip will rise again") },
			{ "StickyBomb", new RemappedItemDef("lollipop", "new gunpowder flavour") },
			{ "StunChanceOnHit", new RemappedItemDef("the entire population of russia", "doing a flip") },
			{ "SummonedEcho", new RemappedItemDef("huh", "you wont") },
			{ "Syringe", new RemappedItemDef("drugs", "make your peepee small") },
			{ "TPHealingNova", new RemappedItemDef("a pretty flower", "it doesnt do anything i promise") },
			{ "Talisman", new RemappedItemDef("kill me", "later") },
			{ "TeamSizeDamageBonus", new RemappedItemDef("tsdb", "wtfame") },
			{ "TempestOnKill", new RemappedItemDef("tok", "tick") },
			{ "Thorns", new RemappedItemDef("barbed wire", "why are you wrapping yourself in this\ndoesnt it hurt") },
			{ "TitanGoldDuringTP", new RemappedItemDef("an abomination", "summons regigigas's deformed brother from his mother's basement") },
			{ "TonicAffliction", new RemappedItemDef("alcoholism", "pay attention to the game and stop reading this") },
			{ "Tooth", new RemappedItemDef("mooth", "i think it came from a shark?") },
			{ "TreasureCache", new RemappedItemDef("the key to me 2033 tesla hearse", "i thought i had lost it forever...") },
			{ "UseAmbientLevel", new RemappedItemDef("background noise? idk", "who the fuck cares anyway") },
			{ "UtilitySkillMagazine", new RemappedItemDef("machine gun boobs", "look at em go") },
			{ "WarCryOnCombat", new RemappedItemDef("soldier screaming.flv", "AAAAAAAAAAAAAAAAAAAAAAARGGGGH") },
			{ "WarCryOnMultiKill", new RemappedItemDef("bauldron", "toot") },
			{ "WardOnLevel", new RemappedItemDef("the french", "they just make me so mad, you know?") },
		};
		/// <summary>
		/// Uses the same scheme as remappedItems, keyed by EquipmentDef.name and read by the
		/// SetEquipmentDefs handler; because it is a separate dictionary, a key such as BurnNearby
		/// can appear here and in the item table without clashing.
		/// </summary>
		private readonly Dictionary<string, RemappedEquipmentDef> remappedEquipment = new Dictionary<string, RemappedEquipmentDef>()
		{
			{ "AffixBlue", new RemappedEquipmentDef("i'm blue", "dabadee dabaday") },
			{ "AffixEcho", new RemappedEquipmentDef("cave johnson", "he wants spider man\ngive him spiderman") },
			{ "AffixGold", new RemappedEquipmentDef("gold", "gold") },
			{ "AffixHaunted", new RemappedEquipmentDef("uh spooky gost", "ah oh no ah oh god no ah") },
			{ "AffixLunar", new RemappedEquipmentDef("beedle's blurse", "THAAAAANK YOUUUUUU") },
			{ "AffixPoison", new RemappedEquipmentDef("snoison", "poisonoison") },
			{ "AffixRed", new RemappedEquipmentDef("bread", "is pain") },
			{ "AffixWhite", new RemappedEquipmentDef("the south", "sweet home alabama") },
			{ "AffixYellow", new RemappedEquipmentDef("i cant think of a joke for this one", "i tried really hard") },
			{ "BFG", new RemappedEquipmentDef("DOOM 2016", "Doom is a 2016 first-person shooter game developed by id Software and published by Bethesda Softworks. It is the first major installment in the series since Doom 3.") },
			{ "Blackhole", new RemappedEquipmentDef("holey shit", "batman") },
			{ "BurnNearby", new RemappedEquipmentDef("the fires of hell", "i heard somehwere theyre fuled by propane") },
			{ "Cleanse", new RemappedEquipmentDef("gamer girl bathwater", "if you drink it youll be trending for a month") },
			{ "CommandMissile", new RemappedEquipmentDef("america 2.0", "oh god theres a sequel") },
			{ "CrippleWard", new RemappedEquipmentDef("the sad man", "sadsadmanwhyisthemansosadlookathimheisevencryingwhoeverdidthistohimwillpaywiththeirlifethesadsadmanmustbeprotectedatallcosts") },
			{ "CritOnUse", new RemappedEquipmentDef("weak drink", "the good drink but weak") },
			{ "DeathProjectile", new RemappedEquipmentDef("uh", "what") },
			{ "DroneBackup", new RemappedEquipmentDef("drone strike", "\"yea, lemme just drone strike alex jones real quick\"") },
			{ "Enigma", new RemappedEquipmentDef("wrapped in a riddle", "wrapped in a mystery") },
			{ "FireBallDash", new RemappedEquipmentDef("egg", "egg") },
			{ "Fruit", new RemappedEquipmentDef("a coconut", "drop it on his head, coward") },
			{ "GainArmor", new RemappedEquipmentDef("sad elefant", "bottom text") },
			{ "Gateway", new RemappedEquipmentDef("now youre thinking with portals", "but can you <style=cIsDamage>sleep</style> with portals?") },
			{ "GhostGun", new RemappedEquipmentDef("casper the friendly ghost", "Casper the Friendly Ghost is the protagonist of the Famous Studios theatrical animated cartoon series of the same name. He is a pleasant, personable and translucent ghost, but often criticized by his three wicked uncles, the Ghostly Trio. The character was featured in 55 theatrical cartoons made between 1945 and 1959.") },
			{ "GoldGat", new RemappedEquipmentDef("gun", "BIG shooty") },
			{ "Jetpack", new RemappedEquipmentDef("jetpack?", "i didn't even know this existed") },
			{ "LifestealOnHit", new RemappedEquipmentDef("leeching seed", "bleed") },
			{ "Lightning", new RemappedEquipmentDef("ptsd generator", "oh god no not again\nwho gave this lunatic a capacitor?!") },
			{ "LunarPotion", new RemappedEquipmentDef("the good drink", "drink up baby\ni promise you wont regret it later") },
			{ "Meteor", new RemappedEquipmentDef("the best equipment in the game", "honestly, you should be using this more") },
			{ "OrbitalLaser", new RemappedEquipmentDef("what", "what") },
			{ "PassiveHealing", new RemappedEquipmentDef("you just have to sit there and be sad", "you cheated not only the game bu-") },
			{ "QuestVolatileBattery", new RemappedEquipmentDef("make the game harder", "half your health in an instant") },
			{ "Recycle", new RemappedEquipmentDef("reduce, reuse", "run me through with a soldering iron") },
			{ "Saw", new RemappedEquipmentDef("a polite game of frisbee", "casualties not included") },
			{ "Scanner", new RemappedEquipmentDef("gaydar", "beep beep beep beep") },
			{ "SoulCorruptor", new RemappedEquipmentDef("wait what the fuck is this", "ive never seen this thing before in my life") },
			{ "SoulJar", new RemappedEquipmentDef("the soul jar", "this is where the gingers put bad children") },
			{ "TeamWarCry", new RemappedEquipmentDef("soldier's whip thing", "what does it do again?") },
			{ "Tonic", new RemappedEquipmentDef("the good drink", "dont mistake this for the other good drink") },
		};

		/// <summary>
		/// Registers both hooks; Unity calls Awake once when the plugin component is created. Only
		/// calls to the catalog setters made after these subscriptions reach the handlers, and the
		/// lambdas capture this instance, so they read this object's flags and dictionaries.
		/// </summary>
		public void Awake()
		{
			// The lambda receives the game's original SetItemDefs as orig, and that original only
			// runs when the handler invokes orig.
			Events.SetItemDefs += (orig, itemDefs) =>
			{
				if (randomized)
				{
					// Hands the RandomizeItems result, which is the array it was given, to the
					// original; execution then continues into the loop and the final orig call
					// below.
					orig(RandomizeItems(itemDefs));
				}
				// Each def is handled on its own in three steps: drop tier, tags, then text.
				for (int i = 0; i < itemDefs.Length; i++)
				{
					// Holds a reference to the def, so the edits below change the object the array
					// points to.
					ItemDef currentItemDef = itemDefs[i];
					// Logs every def name, so the log lists everything the game passed in.
					Logger.LogInfo($"Found {currentItemDef.name}!");
					// Only NoTier items are moved, so items already in any other tier keep it, and
					// all formerly NoTier items end up in Tier3; with unlockAll false this branch
					// is skipped.
					if (currentItemDef.tier == ItemTier.NoTier && unlockAll)
					{
						Logger.LogInfo($"Allowing {currentItemDef.name} to drop...");
						currentItemDef.tier = ItemTier.Tier3;
					}
					// The bound reads currentItemDef.tags.Length on every pass, so after RemoveTag
					// swaps in a shorter array the loop stops at the new length.
					for (int j = 0; j < currentItemDef.tags.Length; j++)
					{
						// unlockAll is checked for each tag, so with it false no tag is removed.
						if (currentItemDef.tags[j] == ItemTag.WorldUnique && unlockAll)
						{
							Logger.LogInfo($"Removing tag WorldUnique from {currentItemDef.name}...");
							// RemoveTag returns a new array rather than editing the old one, so
							// its result must be assigned back to tags. Example: tags
							// {WorldUnique, X} with j = 0 become {X}; j then becomes 1, which
							// equals the new length, and the loop ends.
							currentItemDef.tags = RemoveTag(currentItemDef.tags, j);
						}
					}
					// Defs without an entry keep all their tokens and only get the log line in the
					// else branch.
					if (remappedItems.ContainsKey(currentItemDef.name))
					{
						Logger.LogInfo($"Modifying {currentItemDef.name}...");
						// Each field is checked for null separately, so an entry may replace just
						// some tokens; every entry above passes a non-null name, so every matched
						// item gets a new nameToken.
						if (remappedItems[currentItemDef.name].name != null)
						{
							// Overwrites nameToken with the entry's name string itself, not with a
							// new token key.
							currentItemDef.nameToken = remappedItems[currentItemDef.name].name;
						}
						// One description string feeds both the pickup token and the description
						// token, so both get the same text.
						if (remappedItems[currentItemDef.name].description != null)
						{
							currentItemDef.pickupToken = remappedItems[currentItemDef.name].description;
							currentItemDef.descriptionToken = remappedItems[currentItemDef.name].description;
						}
						// Lore is null for most entries, which were built with two strings, so
						// this usually leaves loreToken as the game set it.
						if (remappedItems[currentItemDef.name].lore != null)
						{
							currentItemDef.loreToken = remappedItems[currentItemDef.name].lore;
						}
					}
					else
					{
						// Items absent from remappedItems still received the drop changes above;
						// only their text stays unchanged.
						Logger.LogInfo($"Leaving {currentItemDef.name} the same...");
					}
				}
				// Passes the array, with its defs edited in place, to the game's original
				// SetItemDefs, so the original receives the changed definitions.
				orig(itemDefs);
			};
			// Mirrors the item handler for equipment, but there are no tier or tag changes here;
			// dropping is controlled only through canDrop.
			Events.SetEquipmentDefs += (orig, equipmentDefs) =>
			{
				if (randomized)
				{
					// Calls the original with the RandomizeEquipment result, which is the same
					// array; the loop and the final orig call still follow.
					orig(RandomizeEquipment(equipmentDefs));
				}
				for (int i = 0; i < equipmentDefs.Length; i++)
				{
					EquipmentDef currentEquipmentDef = equipmentDefs[i];
					Logger.LogInfo($"Found {currentEquipmentDef.name}!");
					// With unlockAll true, any equipment marked as not droppable is made
					// droppable; equipment that is already droppable is left alone.
					if (!currentEquipmentDef.canDrop && unlockAll)
					{
						Logger.LogInfo($"Allowing {currentEquipmentDef.name} to drop...");
						// Setting canDrop directly on the def means the original method sees the
						// change when orig is called below.
						currentEquipmentDef.canDrop = true;
					}
					// Looks the def up by EquipmentDef.name; the null checks below follow the same
					// rules as for items, with description feeding both the pickup and description
					// tokens.
					if (remappedEquipment.ContainsKey(currentEquipmentDef.name))
					{
						Logger.LogInfo($"Modifying {currentEquipmentDef.name}...");
						if (remappedEquipment[currentEquipmentDef.name].name != null)
						{
							// As for items, the replacement string itself becomes nameToken.
							currentEquipmentDef.nameToken = remappedEquipment[currentEquipmentDef.name].name;
						}
						if (remappedEquipment[currentEquipmentDef.name].description != null)
						{
							currentEquipmentDef.pickupToken = remappedEquipment[currentEquipmentDef.name].description;
							currentEquipmentDef.descriptionToken = remappedEquipment[currentEquipmentDef.name].description;
						}
						if (remappedEquipment[currentEquipmentDef.name].lore != null)
						{
							// Only an entry built with three or more strings sets lore; every
							// equipment entry above uses two, so loreToken stays as it was.
							currentEquipmentDef.loreToken = remappedEquipment[currentEquipmentDef.name].lore;
						}
					}
					else
					{
						Logger.LogInfo($"Leaving {currentEquipmentDef.name} the same...");
					}
				}
				// This call passes the edited equipment definitions on to the original
				// SetEquipmentDefs.
				orig(equipmentDefs);
			};
		}

		/// <summary>
		/// Builds a copy without the element at index. The list copy is taken first, so the
		/// caller's array is untouched; RemoveAt shifts later entries down, and ToArray returns a
		/// new array one shorter. Example: {A, B, C} with index 1 gives {A, C}. An index outside 0
		/// to Length-1 makes RemoveAt throw ArgumentOutOfRangeException.
		/// </summary>
		private static ItemTag[] RemoveTag(ItemTag[] tags, int index)
		{
			List<ItemTag> tagList = new List<ItemTag>(tags);
			tagList.RemoveAt(index);
			return tagList.ToArray();
		}

		/// <summary>
		/// Returns the given array as is; the caller passes the result straight to the original
		/// SetItemDefs.
		/// </summary>
		private ItemDef[] RandomizeItems(ItemDef[] itemDefs)
		{
			return itemDefs;
		}

		/// <summary>
		/// Returns the given array as is, like RandomizeItems, for the equipment hook.
		/// </summary>
		private EquipmentDef[] RandomizeEquipment(EquipmentDef[] equipmentDefs)
		{
			return equipmentDefs;
		}
	}
}
