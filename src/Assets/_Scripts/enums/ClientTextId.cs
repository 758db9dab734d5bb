/// <summary>
/// Gives every piece of client-facing text a numeric id and tags it with three strings: a category,
/// an English default text and a free-form description. Code can read these strings only by
/// reflecting over the enum's fields. Most members set their number explicitly, and declaration
/// order often disagrees with numeric order, so position means nothing except in the runs from
/// SuffixMisfortune onward, where a member without an initializer takes the previous value plus
/// one. Default texts embed bracketed tags and &amp;-prefixed slot words that nothing in the enum
/// interprets, so the code that displays a text must deal with them. Several ids share the same
/// default text, so a text does not identify a single member.
/// </summary>
public enum ClientTextId
{
    /// <summary>
    /// Has no initializer and comes first, so its value is 0. That is also what
    /// default(ClientTextId) and any unset field of this type hold, so a zero that reaches a lookup
    /// lands here, with all three attributes empty.
    /// </summary>
    [Category("")]
    [DefaultString("")]
    [DescriptionText("")]
    ID_EMPTY,
    /// <summary>
    /// The category is Button but the default text is empty, so showing this id from its default
    /// alone yields an empty string. The description is the only filled attribute, and it is kept
    /// verbatim.
    /// </summary>
    [Category("Button")]
    [DefaultString("")]
    [DescriptionText("Р\u00A0вЂ”Р\u00A0В°Р\u00A0С–Р\u00A0С•Р\u00A0В»Р\u00A0С•Р\u00A0Р†Р\u00A0С•Р\u00A0С” Р\u00A0С•Р\u00A0С”Р\u00A0Р…Р\u00A0В° Р\u00A0С•РЎв‚¬Р\u00A0С‘Р\u00A0В±Р\u00A0С”Р\u00A0С‘")]
    ID_ERR_CAPTION = 501,
    /// <summary>
    /// Carries exactly the same three attribute strings as ID_ERR_CAPTION, so the two differ only
    /// in their numbers, 501 and 600. ID_ERR_CAPTION3 sits at 602 and ID_ERR_CAPTION433 at 603, and
    /// no member holds 601.
    /// </summary>
    [Category("Button")]
    [DefaultString("")]
    [DescriptionText("Р\u00A0вЂ”Р\u00A0В°Р\u00A0С–Р\u00A0С•Р\u00A0В»Р\u00A0С•Р\u00A0Р†Р\u00A0С•Р\u00A0С” Р\u00A0С•Р\u00A0С”Р\u00A0Р…Р\u00A0В° Р\u00A0С•РЎв‚¬Р\u00A0С‘Р\u00A0В±Р\u00A0С”Р\u00A0С‘")]
    ID_ERR_CAPTION1 = 600,
    /// <summary>
    /// The only member of the ID_ERR_CAPTION group with a non-empty default text. That text is a
    /// hero-name prompt, so take its meaning from the text rather than from the identifier.
    /// </summary>
    [Category("Button")]
    [DefaultString("Hero name:")]
    [DescriptionText("")]
    ID_ERR_CAPTION433 = 603,
    /// <summary>
    /// Takes the value 604, but it is neither the last member nor the largest value: later entries
    /// run past 30000, and some, such as dada at 15 and EMPTY_RESOURCES at 20, are smaller. A loop
    /// bounded by this member therefore never reaches most ids.
    /// </summary>
    [Category("")]
    [DefaultString("")]
    [DescriptionText("")]
    COUNT = 604,
    /// <summary>
    /// Shares the Armor category with the ArmorBox to ArmorTwentyEight run at 30207 to 30234, while
    /// its own value is 605. Selecting items by category string picks it up, but selecting by that
    /// numeric range does not.
    /// </summary>
    [Category("Armor")]
    [DefaultString("")]
    [DescriptionText("")]
    PlaceholderArmor605 = 605,
    /// <summary>
    /// From here through BTN_FORGE every member gives its own value, and the values climb by one
    /// from 606 to 646. Since each is explicit, adding or moving a member inside this stretch
    /// changes no other member's number.
    /// </summary>
    [Category("LabelWindow")]
    [DefaultString("FIND AN OPPONENT")]
    [DescriptionText("")]
    LBL_WND_FIND_AN_OPPONENT = 606,

    /// <summary>
    /// The LabelTab category holds tab captions: these three at 607 to 609, and much further on the
    /// messages, chat room, news, friends and rating tabs at 1077, 1078 and 1087 to 1089.
    /// </summary>
    [Category("LabelTab")]
    [DefaultString("BY SKILL")]
    [DescriptionText("")]
    LBL_TAB_FIND_BY_SKILL = 607,
    [Category("LabelTab")]
    [DefaultString("BY NAME")]
    [DescriptionText("")]
    LBL_TAB_FIND_BY_NAME = 608,
    /// <summary>
    /// Its text ZOMBIE differs only in letter case from LBL_ZOMBIE at 910, which is in the Label
    /// category rather than LabelTab. A case-sensitive comparison of default texts treats the two
    /// as different.
    /// </summary>
    [Category("LabelTab")]
    [DefaultString("ZOMBIE")]
    [DescriptionText("")]
    LBL_TAB_ZOMBIE = 609,
    /// <summary>
    /// The trailing colon is part of the stored text, as in several other labels here, so it is
    /// always included when the default is displayed.
    /// </summary>
    [Category("Label")]
    [DefaultString("COST:")]
    [DescriptionText("")]
    LBL_COST = 610,
    /// <summary>
    /// WEAK, EVEN and STRONG hold the consecutive values 611, 612 and 613. Adding an offset of 0, 1
    /// or 2 to LBL_WEAK and casting back to the enum reaches each of them; for example 611 + 2 =
    /// 613 is LBL_STRONG.
    /// </summary>
    [Category("Label")]
    [DefaultString("WEAK")]
    [DescriptionText("")]
    LBL_WEAK = 611,
    [Category("Label")]
    [DefaultString("EVEN")]
    [DescriptionText("")]
    LBL_EVEN = 612,
    [Category("Label")]
    [DefaultString("STRONG")]
    [DescriptionText("")]
    LBL_STRONG = 613,


    /// <summary>
    /// The run 614 to 621 holds the general dialog buttons. BTN_OK here and BTN_OK_GREEN at 803
    /// read OK and Ok, and they are separate ids with separate numbers.
    /// </summary>
    [Category("Button")]
    [DefaultString("SEARCH")]
    [DescriptionText("")]
    BTN_SEARCH = 614,
    [Category("Button")]
    [DefaultString("BACK")]
    [DescriptionText("")]
    BTN_BACK = 615,
    [Category("Button")]
    [DefaultString("ATTACK")]
    [DescriptionText("")]
    BTN_ATTACK = 616,
    [Category("Button")]
    [DefaultString("OK")]
    [DescriptionText("")]
    BTN_OK = 617,
    [Category("Button")]
    [DefaultString("CANCEL")]
    [DescriptionText("")]
    BTN_CANCEL = 618,
    [Category("Button")]
    [DefaultString("YES")]
    [DescriptionText("")]
    BTN_YES = 619,
    [Category("Button")]
    [DefaultString("NO")]
    [DescriptionText("")]
    BTN_NO = 620,
    [Category("Button")]
    [DefaultString("LATER")]
    [DescriptionText("")]
    BTN_LATER = 621,

    /// <summary>
    /// DescriptionText is an attribute separate from the default string. Here it places the button
    /// at the merchant. LBL_NEW_ITEMS_DLG_COST at 1034 repeats the same New Items text under
    /// another id.
    /// </summary>
    [Category("Button")]
    [DefaultString("New Items")]
    [DescriptionText("merchant - new items")]
    BTN_NEW_ITEMS = 622,
    /// <summary>
    /// The default text and the description are independent attributes, so editing one leaves the
    /// other as it was.
    /// </summary>
    [Category("Button")]
    [DefaultString("Buy/Sell")]
    [DescriptionText("merchant - button Buy/Sel")]
    BTN_BUYSEL = 623,

    //Строки экрана AVATAR---------------------------------
    [Category("Label")]
    [DefaultString("Level")]
    [DescriptionText("Level - hero")]
    LBL_PLAYER_LEVEL = 624,

    /// <summary>
    /// Village, Brag and Arena take 625 to 627. The same words recur as Arena = 1296 and Village =
    /// 1298 in capitals, and as LBL_HLP_ARENA at 1004, so several ids can stand for one visible
    /// word.
    /// </summary>
    [Category("Button")]
    [DefaultString("Village")]
    [DescriptionText("Button go to village")]
    BTN_VILLAGE = 625,
    [Category("Button")]
    [DefaultString("Brag")]
    [DescriptionText("Brag")]
    BTN_BRAG = 626,
    [Category("Button")]
    [DefaultString("Arena")]
    [DescriptionText("Button go to Arena")]
    BTN_ARENA = 627,

    /// <summary>
    /// Reads Battle log: and is a different entry from LBL_BATTLE_RESULT at 909, which reads Battle
    /// results:.
    /// </summary>
    [Category("Label")]
    [DefaultString("Battle log:")]
    [DescriptionText("label buttle log")]
    LBL_BUTTLE_LOG = 628,
    [Category("Label")]
    [DefaultString("You've got:")]
    [DescriptionText("label you ve got")]
    LBL_YOU_VE_GOT = 629,
    /// <summary>
    /// The race labels Elves, Orcs and Humans sit at 630, 631 and 632 in that order, so each can be
    /// reached from LBL_ELF with an offset of 0 to 2.
    /// </summary>
    [Category("Label")]
    [DefaultString("Elves")]
    [DescriptionText("label race elf")]
    LBL_ELF = 630,
    [Category("Label")]
    [DefaultString("Orcs")]
    [DescriptionText("label Orc")]
    LBL_ORC = 631,
    [Category("Label")]
    [DefaultString("Humans")]
    [DescriptionText("label Human")]
    LBL_HUMAN = 632,

    /// <summary>
    /// Three arena headings at 633 to 635. LBL_SKILLS reads SKILLS: in capitals, while
    /// LBL_SKILLS_INV at 664 reads Skills with no colon, so the two are not interchangeable.
    /// </summary>
    [Category("Label")]
    [DefaultString("SKILLS:")]
    [DescriptionText("label arena - Skills:")]
    LBL_SKILLS = 633,
    [Category("Label")]
    [DefaultString("YOURS:")]
    [DescriptionText("label arena - Yours:")]
    LBL_YOURS = 634,
    /// <summary>
    /// The default text reads HER:. A separate entry, LBL_HERS at 1092, holds Hers:, and which one
    /// appears depends on the id requested, not on how the identifier is worded.
    /// </summary>
    [Category("Label")]
    [DefaultString("HER:")]
    [DescriptionText("label arena - HER:")]
    LBL_HIS = 635,

    /// <summary>
    /// Merchant tab labels take 636 to 640 in the order weapons, outfit, magic, potions, mining. If
    /// tabs keep this order, tab index i maps to 636 + i; for example, index 3 gives 639, Potions.
    /// </summary>
    [Category("Label")]
    [DefaultString("Weapons")]
    [DescriptionText("label merchant - weapons")]
    LBL_WEAPONS = 636,
    [Category("Label")]
    [DefaultString("Outfit")]
    [DescriptionText("label merchant - outfit")]
    LBL_OUTFIT = 637,
    [Category("Label")]
    [DefaultString("Magic")]
    [DescriptionText("label merchant - magic")]
    LBL_MAGIC = 638,
    [Category("Label")]
    [DefaultString("Potions")]
    [DescriptionText("label merchant - potions")]
    LBL_POTIONS = 639,
    [Category("Label")]
    [DefaultString("Mining")]
    [DescriptionText("label merchant - mining")]
    LBL_MINING = 640,

    /// <summary>
    /// This button caption is at 641, the pre-mining message at 642 and the cancel-mining window
    /// title at 701, so the mining texts are not contiguous.
    /// </summary>
    [Category("Button")]
    [DefaultString("GO MINING")]
    [DescriptionText("")]
    BTN_GOMINING = 641,
    /// <summary>
    /// The [i:i_shroo] tag appears twice and stays literal in the stored text. Nothing in the enum
    /// turns it into an icon, so the display code has to parse it.
    /// </summary>
    [Category("Dialogs")]
    [DefaultString("GATHERING [i:i_shroo] TAKES TIME AND IT'S HARMFUL FOR YOUR HEALTH BUT IT'S NOTHING, SINCE IN EXCHANGE YOU GET A CHANCE TO FIND A SHINY LITTLE [i:i_shroo] !")]
    [DescriptionText("")]
    DLG_SHROOM_BEFORE_MINING = 642,

    /// <summary>
    /// Scene object names run from 643 to 662, in the Button category, each with a description
    /// naming the object. The one exception is BTN_INFBOARD, whose value is 1233, so no member
    /// holds 647.
    /// </summary>
    [Category("Button")]
    [DefaultString("Mush Cave")]
    [DescriptionText("Name scene object - shrooms cave")]
    BTN_SHROOMSCAVE = 643,
    [Category("Button")]
    [DefaultString("Merchant")]
    [DescriptionText("Name scene object - merchant")]
    BTN_MERCHANT = 644,
    [Category("Button")]
    [DefaultString("Market")]
    [DescriptionText("Name scene object - Market")]
    BTN_MARKET = 645,
    [Category("Button")]
    [DefaultString("Forge")]
    [DescriptionText("Name scene object - Forge")]
    BTN_FORGE = 646,

    /// <summary>
    /// Declared between BTN_FORGE (646) and BTN_TAVERN (648) but valued 1233, so Enum.IsDefined
    /// returns false for 647. Enum.GetValues sorts by value, so it lists this member between
    /// LBL_DAMAGE_DEALT (1229) and BTN_UPGRADE_1 (1241), not next to its declared neighbours.
    /// </summary>
    [Category("Button")]
    [DefaultString("Inf.Board")]
    [DescriptionText("Name scene object - Inf.Board")]
    BTN_INFBOARD = 1233,

    [Category("Button")]
    [DefaultString("Tavern")]
    [DescriptionText("Name scene object - Tavern")]
    BTN_TAVERN = 648,
    [Category("Button")]
    [DefaultString("Mush Dealer")]
    [DescriptionText("Name scene object - Shrooms Dealer")]
    BTN_SHROOMSDEALER = 649,
    [Category("Button")]
    [DefaultString("Mansion")]
    [DescriptionText("Name scene object - Mansion")]
    BTN_MANSION = 650,
    [Category("Button")]
    [DefaultString("Guard")]
    [DescriptionText("Name scene object - Guard")]
    BTN_GUARD = 651,
    [Category("Button")]
    [DefaultString("Guild")]
    [DescriptionText("Name scene object - Guild")]
    BTN_GUILD = 652,
    [Category("Button")]
    [DefaultString("Cage")]
    [DescriptionText("Name scene object - Cage")]
    BTN_CAGE = 653,
    [Category("Button")]
    [DefaultString("Treasury")]
    [DescriptionText("Name scene object - Treasury")]
    BTN_TREASURY = 654,
    /// <summary>
    /// Same default text as BTN_TREASURY_GOLD at 681. The two differ in value and description: this
    /// one is described as a scene object, that one as a hotspot inside the treasury.
    /// </summary>
    [Category("Button")]
    [DefaultString("Gold Treasury")]
    [DescriptionText("Name scene object - Treasury Gold")]
    BTN_TREASURYGOLD = 655,
    /// <summary>
    /// Pairs with BTN_TREASURY_SHROOMS at 682 the same way: identical Mush Treasury text, a
    /// different number and a different description.
    /// </summary>
    [Category("Button")]
    [DefaultString("Mush Treasury")]
    [DescriptionText("Name scene object - Treasury Shrooms")]
    BTN_TREASURYSHROOMS = 656,
    [Category("Button")]
    [DefaultString("Walls")]
    [DescriptionText("Name scene object - Walls")]
    BTN_WALLS = 657,
    [Category("Button")]
    [DefaultString("Road")]
    [DescriptionText("Name scene object - High Road")]
    BTN_HIGHROAD = 658,
    [Category("Button")]
    [DefaultString("Tower")]
    [DescriptionText("Name scene object - Tower")]
    BTN_TOWER = 659,
    [Category("Button")]
    [DefaultString("Golden Mine")]
    [DescriptionText("Name scene object - Gold Mine")]
    BTN_GOLDMINE = 660,
    [Category("Button")]
    [DefaultString("Stable")]
    [DescriptionText("Name scene object - Stable")]
    BTN_STABLE = 661,
    [Category("Button")]
    [DefaultString("Landscape")]
    [DescriptionText("Name scene object - Landscape")]
    BTN_LANDSCAPE = 662,

    /// <summary>
    /// The Inventory and Skills labels at 663 and 664 carry the same description, so the
    /// description alone does not tell them apart.
    /// </summary>
    [Category("Label")]
    [DefaultString("Inventory")]
    [DescriptionText("Label in hero inventory")]
    LBL_INVENTORY_INV = 663,
    [Category("Label")]
    [DefaultString("Skills")]
    [DescriptionText("Label in hero inventory")]
    LBL_SKILLS_INV = 664,

    /// <summary>
    /// Contains the [i:i_gold] tag, the gold counterpart of [i:i_shroo]. Both stay as literal text
    /// for whatever renders the string.
    /// </summary>
    [Category("Dialogs")]
    [DefaultString("WORKING IN VILLAGE GUARD ALLOWS YOU TO EARN SOME [i:i_gold] .")]
    [DescriptionText("")]
    DLG_GUARD_BEFORE_GUARDING = 665,
    /// <summary>
    /// GUARD FOR: and HOURS TO GET are fragments with no slots. Any number shown between or after
    /// them has to be supplied and placed by the code that combines them.
    /// </summary>
    [Category("Label")]
    [DefaultString("GUARD FOR:")]
    [DescriptionText("")]
    LBL_GUARD_FOR = 666,
    [Category("Label")]
    [DefaultString("HOURS TO GET")]
    [DescriptionText("")]
    LBL_GUARD_HOURS_TO_GET = 667,
    /// <summary>
    /// Button 668 closes the first guard group. The results, cancel and renew texts come later, at
    /// 714 to 717 and 861.
    /// </summary>
    [Category("Button")]
    [DefaultString("GO GUARDING")]
    [DescriptionText("")]
    BTN_GO_GUARDING = 668,
    /// <summary>
    /// Its wording is close to DLG_CANCEL_MINING at 704, but it is stored separately under its own
    /// number, so changing one leaves the other's text unchanged.
    /// </summary>
    [Category("Dialogs")]
    [DefaultString("ARE YOU SURE YOU WANT TO CANCEL MINING? YOU WON'T HAVE A CHANCE TO EARN ANY [i:i_shroo] IN THIS CASE.")]
    [DescriptionText("")]
    DLG_SHROOMS_CANCEL = 669,
    /// <summary>
    /// Names two sources of mushes. DLG_NOT_ENOUGH_SHROOMS_MERCHANT at 722 and
    /// LBL_EARN_SHROOMS_CAVE_DEALER at 851 name the same pair in other wording under their own ids.
    /// </summary>
    [Category("Dialogs")]
    [DefaultString("You don't have enough [i:i_shroo] to find a zombie! You can dig more [i:i_shroo] in Mush Cave, or add some [i:i_shroo] at Mush Dealer.")]
    [DescriptionText("")]
    DLG_NOT_ENOUGH_SHROOMS = 670,
    [Category("Label")]
    [DefaultString("GAME INFO")]
    [DescriptionText("")]
    LBL_GAME_INFO = 671,
    /// <summary>
    /// The [n:] tags sit between words with spaces around them. Like the other bracketed tags, they
    /// stay in the text for the renderer to act on.
    /// </summary>
    [Category("Dialogs")]
    [DefaultString("CONGRATULATIONS! [n:] YOU'VE FOUND [n:] A TINY [i:i_shroo] !")]
    [DescriptionText("")]
    DLG_SHROOMS_MINE_CONGRATULATION = 672,
    [Category("Dialogs")]
    [DefaultString("You've done a lot of work but  [i:i_shroo] are nowhere to be seen. Keep searching.")]
    [DescriptionText("")]
    DLG_SHROOMS_MINE_BADLUCK = 673,
    [Category("Label")]
    [DefaultString("SUCCESS")]
    [DescriptionText("")]
    LBL_SUCCESS = 674,
    [Category("Label")]
    [DefaultString("BAD LUCK")]
    [DescriptionText("")]
    LBL_BAD_LUCK = 675,
    /// <summary>
    /// Connection and version notices take 676 to 678. The version notice exists both as a long
    /// dialog text at 677 and as a short label at 678.
    /// </summary>
    [Category("Dialogs")]
    [DefaultString("There was a problem with your internet connection. Please check your settings. This is online game and it requires a permanent internet connection.")]
    [DescriptionText("")]
    DLG_NO_INTERNET_CONNECTIONS = 676,
    [Category("Dialogs")]
    [DefaultString("There's a new version of the game available in Android Market / App Store. Please download the latest version in order to play. It's free as always.")]
    [DescriptionText("")]
    DLG_NEW_VERSION_AVAILABLE = 677,
    [Category("Label")]
    [DefaultString("New version is available")]
    [DescriptionText("")]
    LBL_NEW_VERSION_AVAILABLE = 678,
    /// <summary>
    /// The label at 679 and the long dialog at 680 form a caption-and-body pair for the account
    /// connection prompt. Nothing links them except their names.
    /// </summary>
    [Category("Label")]
    [DefaultString("Connect with Facebook")]
    [DescriptionText("")]
    LBL_CONNECT_WHITH_FACEBOOK = 679,
    [Category("Dialogs")]
    [DefaultString("Would you like to authorize the game with your Facebook account to backup your game progress, share your game success with your friends, invite friends to game, and do lots of other cool stuff?")]
    [DescriptionText("")]
    DLG_CONNECT_WHITH_FACEBOOK = 680,
    /// <summary>
    /// Hotspot button inside the treasury. The scene-object entry with the same text is
    /// BTN_TREASURYGOLD at 655.
    /// </summary>
    [Category("Button")]
    [DefaultString("Gold Treasury")]
    [DescriptionText("button-hotspot in treasury")]
    BTN_TREASURY_GOLD = 681,
    [Category("Button")]
    [DefaultString("Mush Treasury")]
    [DescriptionText("button-hotspot in treasury")]
    BTN_TREASURY_SHROOMS = 682,
    //ФОРМА противника какие действия ---------------------
    [Category("Button")]
    [DefaultString("Attack")]
    [DescriptionText("attack")]
    LBL_ATTACK = 683,
    /// <summary>
    /// LBL_ATTACK through LBL_DEFENCE (683 to 687) are in the Button category despite the LBL
    /// prefix, and run Attack, Health, Luck, Agility, Defence. LBL_ATTACK + 2 gives 685, LBL_LUCK.
    /// LBL_HERO_SKILLS at 868 lists the same skills in a different order.
    /// </summary>
    [Category("Button")]
    [DefaultString("Health")]
    [DescriptionText("health")]
    LBL_HEALTH = 684,
    [Category("Button")]
    [DefaultString("Luck")]
    [DescriptionText("luck")]
    LBL_LUCK = 685,
    [Category("Button")]
    [DefaultString("Agility")]
    [DescriptionText("agility")]
    LBL_AGILITY = 686,
    [Category("Button")]
    [DefaultString("Defence")]
    [DescriptionText("defence")]
    LBL_DEFENCE = 687,
    //--- Game Info --- Dialogs
    [Category("Label")]
    [DefaultString("Confirm")]
    [DescriptionText("")]
    LBL_Confirm = 688,
    /// <summary>
    /// The identifier mixes upper and lower case. Enum names are case-sensitive, and Enum.Parse
    /// without the ignoreCase argument needs DLG_Confirm_hero_Replace spelled exactly.
    /// </summary>
    [Category("Dialogs")]
    [DefaultString("Hero and progress on your other device is going to be replaced with the hero and progress from this device. This action can not be undone. Are you sure you want to transfer hero and progress from this device to all your other devices?")]
    [DescriptionText("")]
    DLG_Confirm_hero_Replace = 689,
    [Category("Dialogs")]
    [DefaultString("Your game progress has now been synchronized on all your devices.")]
    [DescriptionText("")]
    DLG_DEVICE_SYNHRONIZED = 690,
    /// <summary>
    /// Caption at 691 for the body at 692. LBL_AUTHORIZATION at 1165 is a separate, shorter caption
    /// listed with the email and password texts at 1166 to 1169.
    /// </summary>
    [Category("Label")]
    [DefaultString("Authorization required")]
    [DescriptionText("")]
    LBL_Authorization_required = 691,
    [Category("Dialogs")]
    [DefaultString("In order to use social functions such as view your friends progress in game, share your progress, invite friends, send and receive gifts and many other things you have to authorize the game with your Facebook account.")]
    [DescriptionText("")]
    DLG_AUTHORIZATION_REQUIRED = 692,

    /// <summary>
    /// The prompt caption and body are at 693 and 694. The body's identifier begins with DLD rather
    /// than DLG, and any lookup by name has to use it as written.
    /// </summary>
    [Category("Label")]
    [DefaultString("Tutorial")]
    [DescriptionText("")]
    LBL_TUTORIAL_PROMT = 693,
    [Category("Dialogs")]
    [DefaultString("Welcome, stranger! IвЂ™m the Elder of this Village. Would you like me to show you everything around?")]
    [DescriptionText("")]
    DLD_TUTORIAL_PROMT = 694,

    /// <summary>
    /// Caption at 695 for DLG_REQUREMENTS_WERE_NOT_MET at 696.
    /// </summary>
    [Category("Label")]
    [DefaultString("Can't wear item")]
    [DescriptionText("")]
    LBL_CANT_WEAR_ITEM = 695,
    /// <summary>
    /// Holds the slot &amp;req, which nothing in the enum fills. The sentence is complete only
    /// after a caller substitutes a requirement text for it.
    /// </summary>
    [Category("Dialogs")]
    [DefaultString("This item requires &req in order to be worn.")]
    [DescriptionText("")]
    DLG_REQUREMENTS_WERE_NOT_MET = 696,

    [Category("Label")]
    [DefaultString("Not enough Gold")]
    [DescriptionText("")]
    LBL_NOT_ENOUGH_GOLD = 697,
    /// <summary>
    /// Holds the slot &amp;skillname after the [i:i_gold] tag, so it needs both a substitution and
    /// tag rendering before it reads correctly.
    /// </summary>
    [Category("Dialogs")]
    [DefaultString("You don't have enough [i:i_gold] to upgrade &skillname")]
    [DescriptionText("")]
    DLG_NOT_ENOUGH_GOLD = 698,

    /// <summary>
    /// The mush-shortage dialogs are elsewhere, at 670, 722 and 797, so this caption's number, 699,
    /// gives no hint of where a matching body text lies.
    /// </summary>
    [Category("Label")]
    [DefaultString("Not enough Mushes")]
    [DescriptionText("")]
    LBL_NOT_ENOUGH_SHROOMS = 699,

//village
    [Category("Button")]
    [DefaultString("DEALER")]
    [DescriptionText("")]
    BTN_DEALER = 700,

//----cave window
    [Category("LabelWindow")]
    [DefaultString("CANCEL MINING")]
    [DescriptionText("")]
    LBL_WND_CANCEL_MINING = 701,

//---if press village
    [Category("Button")]
    [DefaultString("CAVE")]
    [DescriptionText("")]
    BTN_CAVE = 702,

    /// <summary>
    /// Hero-creation button. Related texts are at 796 (the question text), 798 and 799 (the sex
    /// choices), and 1032 and 1033 (name errors).
    /// </summary>
    [Category("Button")]
    [DefaultString("Random")]
    [DescriptionText("create hero - random")]
    BTN_RANDOM = 703,

//cancel mining
    [Category("Dialogs")]
    [DefaultString("Are you sure you want to cancel gathering? You won't have a chance to earn a  [i:i_shroo] in this case.")]
    [DescriptionText("")]
    DLG_CANCEL_MINING = 704,
//cave - equipment
    [Category("Label")]
    [DefaultString("Equipment needed")]
    [DescriptionText("")]
    LBL_NO_EQUIPMENT_FOR_GATHERING = 705,

    /// <summary>
    /// The caption LBL_NO_EQUIPMENT_FOR_GATHERING at 705 precedes this body at 706.
    /// LBL_CAVE_EQUIP_GNOM_SAY at 933 states the same shovel requirement in other words.
    /// </summary>
    [Category("Dialogs")]
    [DefaultString("Are you going to do this with your bare hands? In order to start gathering, you have to purchase at least a shovel at Merchant. Would you like to purchase it now?")]
    [DescriptionText("")]
    DLG_NO_EQUIPMENT_FOR_GATHERING = 706,

    /// <summary>
    /// Generic caption for the coming-soon notices. Their bodies are at 708, 713, 840, 841, 852 and
    /// 865, some in the Dialogs category and some with an empty category.
    /// </summary>
    [Category("Label")]
    [DefaultString("Coming soon")]
    [DescriptionText("")]
    LBL_COMING_SOON = 707,

    [Category("Dialogs")]
    [DefaultString("The Alchemy minigame is coming soon with game updates.")]
    [DescriptionText("")]
    DLG_ALCHEMY_MINIGAME = 708,

    [Category("Dialogs")]
    [DefaultString("Are you sure you want to cancel current quest? Your current quest progress will be lost!")]
    [DescriptionText("")]
    DLG_CANCEL_QUEST = 709,

    /// <summary>
    /// Caption 710; by name its pair is DLG_NOT_ENOUGH_ENERGY at 711.
    /// </summary>
    [Category("Label")]
    [DefaultString("Not enough energy")]
    [DescriptionText("РЎвЂљР\u00A0ВµРЎРѓРЎвЂљ")]
    LBL_NOT_ENOUGH_ENERGY = 710,

    [Category("Dialogs")]
    [DefaultString("You donвЂ™t have enough energy to start this quest. You can refill your energy buying a pint of Magic Ale from Bartender.")]
    [DescriptionText("")]
    DLG_NOT_ENOUGH_ENERGY = 711,

    /// <summary>
    /// Three ids carry the bartender word: this Button at 712, the window title LBL_WND_BARTENDER
    /// at 744 and the Label LBL_BARTENDER at 1044. Each has its own category, and they use two
    /// different letter cases.
    /// </summary>
    [Category("Button")]
    [DefaultString("BARTENDER")]
    [DescriptionText("")]
    BTN_BARTENDER = 712,

    [Category("Dialogs")]
    [DefaultString("The Slotmachine minigame is coming soon with game updates.")]
    [DescriptionText("")]
    DLG_SLOTMACHINE_MINIGAME = 713,

    /// <summary>
    /// Guard results caption 714 with body 715, then cancel caption 716 with body 717, in the same
    /// caption-then-body order.
    /// </summary>
    [Category("Label")]
    [DefaultString("Guard results")]
    [DescriptionText("")]
    LBL_GUARD_RESULTS = 714,

    /// <summary>
    /// Holds three slots, &amp;time, &amp;money1 and &amp;experience, each preceded by a [c:...]
    /// tag. &amp;money1 and &amp;experience are also followed by icon tags. The numbers shown come
    /// only from what the caller substitutes.
    /// </summary>
    [Category("Dialogs")]
    [DefaultString("You successfully guarded [n:] the Village during [c:#feb7b5ff]&time hours. You get [c:#e9b93dff]&money1 [i:i_gold] and [c:#feb7b5ff]&experience [i:i_level] [n:] for your job.")]
    [DescriptionText("")]
    DLG_GUARD_RESULTS = 715,

    [Category("Label")]
    [DefaultString("Cancel guard")]
    [DescriptionText("")]
    LBL_CANCEL_GUARD = 716,

    [Category("Dialogs")]
    [DefaultString("Are you sure you want to cancel guarding? You will not get any reward in this case!")]
    [DescriptionText("")]
    DLG_CANCEL_GUARD = 717,

    /// <summary>
    /// Here [n:] is written directly against the next word with no space, unlike most uses in this
    /// enum.
    /// </summary>
    [Category("Dialogs")]
    [DefaultString("Are you sure youвЂ™d like to [n:]complete  the transaction?")]
    [DescriptionText("")]
    DLG_CONFIRM_TRANSACTION = 718,

    [Category("Dialogs")]
    [DefaultString("You have successfully.")]
    [DescriptionText("")]
    DLG_SUCCESSFUL_TRANSACTION = 719,

    /// <summary>
    /// Arena-specific gold shortage text at 720. The merchant variants follow at 721 and 722, each
    /// with an &amp;item_name slot.
    /// </summary>
    [Category("Dialogs")]
    [DefaultString("You don't have enough [i:i_gold] to find an opponent! You can earn more [i:i_gold] by working in Guard.")]
    [DescriptionText("")]
    DLG_NOT_ENOUGH_GOLD_ARENA = 720,

    /// <summary>
    /// The slot &amp;item_name appears once and the [i:i_gold] tag twice, so both substitution and
    /// tag rendering apply.
    /// </summary>
    [Category("Dialogs")]
    [DefaultString("Hey pal, if you want &item_name you should get me some [i:i_gold] first. Earn more [i:i_gold] by guarding the village or by winning battles in Arena.")]
    [DescriptionText("")]
    DLG_NOT_ENOUGH_GOLD_MERCHANT = 721,
    [Category("Dialogs")]
    [DefaultString("Hey pal, if you want &item_name bring me some [i:i_shroo] first. Obtain more [i:i_shroo] at the Mush Cave or at Mush Dealer.")]
    [DescriptionText("")]
    DLG_NOT_ENOUGH_SHROOMS_MERCHANT = 722,

    [Category("Label")]
    [DefaultString("CanвЂ™t place item")]
    [DescriptionText("")]
    LBL_CANT_PLACE_ITEM = 723,

    [Category("Dialogs")]
    [DefaultString("There is no room in your inventory to place this item. Add more space by upgrading your tower or sell some of your items to make more room.")]
    [DescriptionText("")]
    DLG_CANT_PLACE_ITEM = 724,

    /// <summary>
    /// The purchase confirmations at 725 and 726 share the slot &amp;value and differ only in their
    /// colour tag and icon tag. DLG_DEALER_SUCCESS_GOLD_SHROO_PURCHASE at 968 uses &amp;value plus
    /// an &amp;icon slot instead of a fixed icon tag.
    /// </summary>
    [Category("Dialogs")]
    [DefaultString("Awesome! You have successfully purchased [c:#dc66c2ff]&value [i:i_shroo]")]
    [DescriptionText("")]
    DLG_SUCCESSFUL_SHROOMS_PURCHASE = 725,

    [Category("Dialogs")]
    [DefaultString("Awesome! You have successfully purchased [c:#dea613ff]&value [i:i_gold]")]
    [DescriptionText("")]
    DLG_SUCCESSFUL_GOLD_PURCHASE = 726,

    [Category("Dialogs")]
    [DefaultString("Enjoy your new look!")]
    [DescriptionText("")]
    DLG_SUCCESSFUL_HERO_UPDATE = 727,

    /// <summary>
    /// LBL_ERROR at 728 and LBL_ERROR_INPUT_NAME at 1032 both read Error. LBL_ANY_ERROR at 807
    /// reads error! in lower case.
    /// </summary>
    [Category("Label")]
    [DefaultString("Error")]
    [DescriptionText("")]
    LBL_ERROR = 728,

    [Category("Dialogs")]
    [DefaultString("For some reason we couldnвЂ™t complete your request. Please check wether you have enough funds on your account, or try again later.")]
    [DescriptionText("")]
    DLG_ERROR_WHILE_PROCESSING_THE_PURCHASE = 729,

    /// <summary>
    /// BTN_ADD_SHROOMS at 730 and BTN_ADD_GOLD at 732 are separated by the dealer text at 731, so
    /// the two add buttons are not adjacent in value.
    /// </summary>
    [Category("Button")]
    [DefaultString("ADD MUSHES")]
    [DescriptionText("")]
    BTN_ADD_SHROOMS = 730,

    /// <summary>
    /// A long dealer monologue stored in the Label category. It has one [i:i_shroo] tag and no
    /// &amp; slots.
    /// </summary>
    [Category("Label")]
    [DefaultString("Why, hello my stranger fella. Tshhh... Wanna get some  [i:i_shroo] ? I also got this really strong Magic Smoking Mixture that can change your look and parameters... if you want of course. But itвЂ™s gonna cost you, bro.")]
    [DescriptionText("")]
    LBL_SHROOMS_DEALER_WELCOME = 731,

    [Category("Button")]
    [DefaultString("ADD GOLD")]
    [DescriptionText("")]
    BTN_ADD_GOLD = 732,

    [Category("Button")]
    [DefaultString("EDIT HERO")]
    [DescriptionText("")]
    BTN_EDIT_HERO = 733,

    /// <summary>
    /// Label 734 is followed by the plain Add button at 735. BTN_ADD_FRIEND at 1343 reads ADD in
    /// capitals as a separate id.
    /// </summary>
    [Category("Label")]
    [DefaultString("The more you buy, the less you pay for the one my friend.")]
    [DescriptionText("")]
    LBL_DEALER_ADD_SHROOMS_BUY = 734,

    [Category("Button")]
    [DefaultString("Add")]
    [DescriptionText("")]
    BTN_ADD = 735,

    /// <summary>
    /// Valued 862, though declared between 735 and 736, so Enum.GetValues places it between
    /// BTN_RENEW (861) and LBL_POTIONS_SLOTS (863). The text has the slots &amp;value,
    /// &amp;time_left and &amp;count, while the figure 8 is literal text in two places and comes
    /// from no slot.
    /// </summary>
    [Category("")]
    [DefaultString("Hey hey, cowboy! I appreciate your spirit but the law doesn't allow me to hold  you working more than 8 hours per day.  You have worked [c:#feb7b5ff]&value hours today, so you  have [c:#feb7b5ff]&time_left hours left. Though... I can close  my eyes on this and renew your [c:#feb7b5ff]8 [c:#feb7b5ff]hours for just [c:#dc66c2ff]&count [i:i_shroo].")]
    [DescriptionText("")]
    LBL_WORKAHOLIC_DESC = 862,

    /// <summary>
    /// Numbering resumes at 736 after the 862 entry. From here the treasury, road, tower, walls,
    /// cage, stable, mine and landscape texts run without gaps to 780.
    /// </summary>
    [Category("")]
    [DefaultString("The Mush Treasury allows you to save some of your  [i:i_shroo] from being stolen by the enemy. The higher the upgrade level the more  [i:i_shroo] the Treasury will save.")]
    [DescriptionText("")]
    LBL_SHROOMS_TREASURY_DESC_1 = 736,

    /// <summary>
    /// The no-saving variant of the Mush Treasury status. The level 1 and level 2 variants are
    /// LBL_SHROOMS_DESC_2_2 and LBL_SHROOMS_DESC_2_3 at 748 and 749, so the variant is chosen by
    /// id, not by a level slot.
    /// </summary>
    [Category("Label")]
    [DefaultString("Your Mush Treasury doesn't save any  [i:i_shroo] now.")]
    [DescriptionText("")]
    LBL_SHROOMS_DESC_2_1 = 737,

    /// <summary>
    /// Uses &amp;param_lvl. All the upgrade-to-level texts here (738, 759, 760, 762, 766, 771, 774,
    /// 777, 915) share this slot name, and so does LBL_UP_SUCCESS at 788.
    /// </summary>
    [Category("Label")]
    [DefaultString("Upgrade Mush Treasury to [n:] [c:#feb7b5ff]Level [c:#feb7b5ff]&param_lvl")]
    [DescriptionText("")]
    LBL_SHROOM_DESC_3 = 738,

    /// <summary>
    /// Identical in category, default text and description to LBL_SHROOMS_ARENA_COST at 826, so
    /// only the number separates them. Editing one does not change the other.
    /// </summary>
    [Category("Label")]
    [DefaultString("Cost : [c:#dc66c2ff]&value [i:i_shroo]")]
    [DescriptionText("")]
    LBL_SHROOMS_COST = 739,

    /// <summary>
    /// Mixes [pr:1] tags, two colour tags, the slots &amp;val_shroo and &amp;val_usd, and an
    /// [i:bucks] icon tag found nowhere else in the enum. The gold counterpart is
    /// LBL_SHROOMS_DEALER_COST_GOLD at 793.
    /// </summary>
    [Category("Label")]
    [DefaultString("Get [pr:1] [c:#dc66c2ff]&val_shroo [i:i_shroo] [pr:1] for [pr:1] [c:#55ff00ff]&val_usd [i:bucks]")]
    [DescriptionText("")]
    LBL_SHROOMS_DEALER_COST_SHROOMS = 740,

    [Category("Button")]
    [DefaultString("Next")]
    [DescriptionText("")]
    BTN_NEXT = 741,

    [Category("Button")]
    [DefaultString("START QUEST")]
    [DescriptionText("")]
    BTN_START_QUEST = 742,

    /// <summary>
    /// Quest selection title at 743, then the bartender window title, drink button and bartender
    /// line at 744 to 746.
    /// </summary>
    [Category("LabelWindow")]
    [DefaultString("Select a quest")]
    [DescriptionText("")]
    LBL_WND_SELECT_A_QUEST = 743,

    [Category("LabelWindow")]
    [DefaultString("BARTENDER")]
    [DescriptionText("")]
    LBL_WND_BARTENDER = 744,

    [Category("Button")]
    [DefaultString("DRINK")]
    [DescriptionText("")]
    BTN_DRINK = 745,

    [Category("Dialogs")]
    [DefaultString("If you eager for adventures go ahead and try my Magic Ale. Bet you wouldnвЂ™t be able to stop waving this sword of yours afterwards.")]
    [DescriptionText("")]
    DLG_TAVERN_BARTENDER = 746,

    [Category("Button")]
    [DefaultString("PREVIOUS")]
    [DescriptionText("")]
    BTN_PREVIOUS = 747,


    /// <summary>
    /// Level 1 status with the slots &amp;count_s and &amp;param_date. The level number is literal
    /// text, so this id fits only a level 1 treasury.
    /// </summary>
    [Category("")]
    [DefaultString("Your Mush Treasury is  [c:#feb7b5ff]Level  [c:#feb7b5ff]1 and now saves &count_s [i:i_shroo] till &param_date.")]
    [DescriptionText("")]
    LBL_SHROOMS_DESC_2_2 = 748,

    /// <summary>
    /// Level 2 status with &amp;prcnt, &amp;param_count_shrooms and &amp;param_date. It ends with
    /// an [n:] tag after the date.
    /// </summary>
    [Category("")]
    [DefaultString("Your Mush Treasury is  [c:#feb7b5ff]Level  [c:#feb7b5ff]2 now and saves  [c:#feb7b5ff]&prcnt of your [i:i_shroo] [n:] which is  [c:#dc66c2ff]&param_count_shrooms [i:i_shroo] till  [c:#feb7b5ff]&param_date. [n:]")]
    [DescriptionText("")]
    LBL_SHROOMS_DESC_2_3 = 749,

// GOLD

    [Category("")]
    [DefaultString("The Gold Treasury allows you to save some of your [i:i_gold] from being stolen by the enemy. The higher the upgrade level the more [i:i_gold] the Treasury will save.")]
    [DescriptionText("")]
    LBL_GOLD_TREASURY_DESC_1 = 750,

    /// <summary>
    /// Gold counterpart of LBL_SHROOMS_DESC_2_1, but with an empty category rather than Label. The
    /// level-based gold variants are at 821 and 914.
    /// </summary>
    [Category("")]
    [DefaultString("The Gold Treasury needs upgrade and doesn't save any [i:i_gold] now.")]
    [DescriptionText("")]
    LBL_GOLD_TREASURY_DESC_2_1 = 751,

    /// <summary>
    /// High Road intro at 752 and status at 753. Its cost line is at 754 and its upgrade line at
    /// 759.
    /// </summary>
    [Category("Label")]
    [DefaultString("High Road allows you to earn more [i:i_gold] on each attack. It also decreases chances for your enemy to escape the battle.")]
    [DescriptionText("")]
    LBL_HIGHTROAD_DESC_1 = 752,

    /// <summary>
    /// Holds &amp;curr_lvl, &amp;prcnt_1 and &amp;prc. If slots are filled by plain substring
    /// replacement, &amp;prc must go after &amp;prcnt_1: with &amp;prc set to 25% first,
    /// &amp;prcnt_1 would become 25%nt_1.
    /// </summary>
    [Category("Label")]
    [DefaultString("Your High Road is now [c:#feb7b5ff]Level [c:#feb7b5ff]&curr_lvl and get you additionally [c:#feb7b5ff]&prcnt_1 of enemy [i:i_gold] each time you win a battle. It also decreases your enemy chances to avoid the battle by [c:#feb7b5ff]&prc.")]
    [DescriptionText("")]
    LBL_HIGHTROAD_DESC_2 = 753,

    /// <summary>
    /// One of seven entries with all three attributes equal: LBL_HIGHROAD_COST,
    /// LBL_TOWER_UPGRADE_COST, LBL_WALLS_COST, LBL_CAGE_COST, LBL_STABLE_COST, LBL_LANSCAPE_COST
    /// and LBL_GOLDENMINE_COST all read Upgrade cost: with one colour tag and an &amp;cost slot.
    /// </summary>
    [Category("")]
    [DefaultString("Upgrade cost: [c:#e9b93dff]&cost")]
    [DescriptionText("")]
    LBL_HIGHROAD_COST = 754,

    [Category("")]
    [DefaultString("Tower allows you to increase value of items and potions in your inventory.")]
    [DescriptionText("")]
    LBL_TOWER_DESC_1 = 755,

    /// <summary>
    /// &amp;slots_item and &amp;slot_potions start alike, but neither is a prefix of the other, so
    /// the order in which they are substituted does not matter.
    /// </summary>
    [Category("")]
    [DefaultString("Your Tower is now  [c:#feb7b5ff]Level  [c:#feb7b5ff]&curr_lvl and enables  [c:#feb7b5ff]&slots_item item slots and  [c:#feb7b5ff]&slot_potions potions slots in your inventory.")]
    [DescriptionText("")]
    LBL_TOWER_DESC_2 = 756,

    /// <summary>
    /// The walls texts are split by tower and road entries: intro 757, status 761, upgrade 762 and
    /// cost 763.
    /// </summary>
    [Category("")]
    [DefaultString("The Walls increase your defence.")]
    [DescriptionText("")]
    LBL_WALLS_DESC_1 = 757,

    [Category("")]
    [DefaultString("Upgrade cost: [c:#e9b93dff]&cost")]
    [DescriptionText("")]
    LBL_TOWER_UPGRADE_COST = 758,

    [Category("")]
    [DefaultString("Upgrade High Road to [c:#feb7b5ff]Level [c:#feb7b5ff]&param_lvl")]
    [DescriptionText("")]
    LBL_HIGHROAD_UP = 759,

    [Category("")]
    [DefaultString("Upgrade Tower to [c:#feb7b5ff]Level [c:#feb7b5ff]&param_lvl")]
    [DescriptionText("")]
    LBL_TOWER_UP = 760,

    /// <summary>
    /// Slots &amp;curr_lvl and &amp;defence. The full stop right after &amp;defence is part of the
    /// text and stays after substitution.
    /// </summary>
    [Category("")]
    [DefaultString("Your Walls are now  [c:#feb7b5ff]Level [c:#feb7b5ff]&curr_lvl and increase your defence by [c:#feb7b5ff]&defence.")]
    [DescriptionText("")]
    LBL_WALLS_DESC_2 = 761,

    [Category("")]
    [DefaultString("Upgrade Walls to [c:#feb7b5ff]Level [c:#feb7b5ff]&param_lvl")]
    [DescriptionText("")]
    LBL_WALLS_UP = 762,

    [Category("")]
    [DefaultString("Upgrade cost: [c:#e9b93dff]&cost")]
    [DescriptionText("")]
    LBL_WALLS_COST = 763,



    /// <summary>
    /// Cage texts occupy 764 to 767 in the order intro, status, upgrade, cost.
    /// LBL_CAGE_COMMING_SOON at 865 is a separate notice.
    /// </summary>
    [Category("")]
    [DefaultString("The Cage affect your Pet parameters. The more itвЂ™s level the more powerful your pet will be versus other heroes and their pets.")]
    [DescriptionText("")]
    LBL_CAGE_DESC_1 = 764,

    /// <summary>
    /// Holds &amp;curr_lvl, &amp;skill followed by a literal percent sign, and &amp;pet. Because
    /// the percent sign is already in the text, a substituted value that ends in % would show two.
    /// </summary>
    [Category("")]
    [DefaultString("Your Cage is now  [c:#feb7b5ff]Level [c:#feb7b5ff]&curr_lvl and multiplies your pet skills by [c:#feb7b5ff]&skill%. The Cage now allows you to keep [c:#feb7b5ff]&pet pet(s).")]
    [DescriptionText("")]
    LBL_CAGE_DESC_2 = 765,

    [Category("")]
    [DefaultString("Upgrade Cage to [c:#feb7b5ff]Level [c:#feb7b5ff]&param_lvl")]
    [DescriptionText("")]
    LBL_CAGE_UP = 766,

    [Category("")]
    [DefaultString("Upgrade cost: [c:#e9b93dff]&cost")]
    [DescriptionText("")]
    LBL_CAGE_COST = 767,

    /// <summary>
    /// Stable texts take 768 to 771 in the order intro, status, cost, upgrade, which differs from
    /// the cage order, where upgrade comes before cost.
    /// </summary>
    [Category("")]
    [DefaultString("The Stable allows you to reduce amount of time spent for Quests.")]
    [DescriptionText("")]
    LBL_STABLE_DESC_1 = 768,

    /// <summary>
    /// &amp;quest is followed by a literal percent sign, as in the cage text, so a substituted 10
    /// shows as 10%.
    /// </summary>
    [Category("")]
    [DefaultString("Your Stable is now [c:#feb7b5ff]Level [c:#feb7b5ff]&curr_lvl and reduces the amount of time you spent in Quests by [c:#feb7b5ff]&quest%")]
    [DescriptionText("")]
    LBL_STABLE_DESC_2 = 769,

    [Category("")]
    [DefaultString("Upgrade cost: [c:#e9b93dff]&cost")]
    [DescriptionText("")]
    LBL_STABLE_COST = 770,

    [Category("")]
    [DefaultString("Upgrade Stable  to [c:#feb7b5ff]Level [c:#feb7b5ff]&param_lvl")]
    [DescriptionText("")]
    LBL_STABLE_UP = 771,

    /// <summary>
    /// Golden Mine intro 772, status 773, upgrade 774 and cost 779. The cost sits after the
    /// landscape entries rather than beside the other mine texts.
    /// </summary>
    [Category("")]
    [DefaultString("The Golden Mine earns you some [i:i_gold] each hour. The higher itвЂ™s level the more [i:i_gold] it brings.")]
    [DescriptionText("")]
    LBL_GOLDENMINE_DESC_1 = 772,

    /// <summary>
    /// &amp;gold is a slot; the icon after it is the separate [i:i_gold] tag, so &amp;gold and
    /// i_gold are unrelated pieces of text.
    /// </summary>
    [Category("")]
    [DefaultString("Your Golden Mine is now  [c:#feb7b5ff]Level  [c:#feb7b5ff]&curr_lvl and brings you  [c:#e9b93dff]&gold [i:i_gold] each hour.")]
    [DescriptionText("")]
    LBL_GOLDENMINE_DESC_2 = 773,

    [Category("")]
    [DefaultString("Upgrade Golden Mine to [c:#feb7b5ff]Level [c:#feb7b5ff]&param_lvl")]
    [DescriptionText("")]
    LBL_GOLDENMINE_UP = 774,

    /// <summary>
    /// Landscape intro 775, status 776, upgrade 777 and cost 778.
    /// </summary>
    [Category("")]
    [DefaultString("Landscape increases your chance to avoid battle each time you get attacked. It also allows you to reduce effects of enemyвЂ™s High Road and save more [i:i_gold] .")]
    [DescriptionText("")]
    LBL_LANDSCAPE_DESC_1 = 775,

    /// <summary>
    /// Slots &amp;curr_lvl, &amp;battle and &amp;road. The last two are each followed by a literal
    /// percent sign.
    /// </summary>
    [Category("")]
    [DefaultString("Your Landscape is now [c:#feb7b5ff]Level  [c:#feb7b5ff]&curr_lvl and increases your chance to avoid battle by  [c:#feb7b5ff]&battle%. It also decreases your enemyвЂ™s High Road parameters by  [c:#feb7b5ff]&road%.")]
    [DescriptionText("")]
    LBL_LANDSCAPE_DESC_2 = 776,

    [Category("")]
    [DefaultString("Upgrade Landscape  to [c:#feb7b5ff]Level [c:#feb7b5ff]&param_lvl")]
    [DescriptionText("")]
    LBL_LSNDSCAPE_UP = 777,

    [Category("")]
    [DefaultString("Upgrade cost: [c:#e9b93dff]&cost")]
    [DescriptionText("")]
    LBL_LANSCAPE_COST = 778,

    [Category("")]
    [DefaultString("Upgrade cost: [c:#e9b93dff]&cost")]
    [DescriptionText("")]
    LBL_GOLDENMINE_COST = 779,

    /// <summary>
    /// BTN_UPGRADE at 780 has an empty category. BTN_UPGRADE_1 and BTN_UPGRADE_2 at 1241 and 1242
    /// write the level into their text, and BTN_GUILD_BUILDING_UP at 1316 reads UPGRADE in
    /// capitals.
    /// </summary>
    [Category("")]
    [DefaultString("Upgrade")]
    [DescriptionText("")]
    BTN_UPGRADE = 780,

    /// <summary>
    /// 781 to 787 are short fragments with no slots or tags: a lead-in, then Gold, Mushes, to
    /// upgrade, Earn, in, or. A full message needs several of them joined, so the word order comes
    /// from the code that joins them.
    /// </summary>
    [Category("Label")]
    [DefaultString("You donвЂ™t have enough")]
    [DescriptionText("")]
    LBL_NOT_ENOUGH = 781,

    [Category("Label")]
    [DefaultString("Gold")]
    [DescriptionText("")]
    LBL_GOLD = 782,

    [Category("Label")]
    [DefaultString("Mushes")]
    [DescriptionText("")]
    LBL_SHROOMS = 783,

    [Category("Label")]
    [DefaultString("to upgrade")]
    [DescriptionText("")]
    LBL_TO_UPGRADE = 784,

    [Category("Label")]
    [DefaultString("Earn")]
    [DescriptionText("")]
    LBL_EARN = 785,

    [Category("Label")]
    [DefaultString("in")]
    [DescriptionText("")]
    LBL_IN = 786,

    [Category("Label")]
    [DefaultString("or")]
    [DescriptionText("")]
    LBL_OR = 787,

    /// <summary>
    /// Contains &amp;building and &amp;param_lvl with [n:] tags. LBL_INFB_UPDATE_BUILDING at 1097
    /// says the same thing with &amp;building and &amp;level, so the level slot name differs
    /// between the two.
    /// </summary>
    [Category("Label")]
    [DefaultString("You have successfully [n:] upgraded your &building [n:]  to [c:#feb7b5ff]Level [c:#feb7b5ff]&param_lvl")]
    [DescriptionText("")]
    LBL_UP_SUCCESS = 788,

    /// <summary>
    /// BTN_EQUIP at 790 and LBL_EQUIP at 838 both read Equip, and both have an empty category.
    /// </summary>
    [Category("")]
    [DefaultString("Details")]
    [DescriptionText("")]
    BTN_DETAILS = 789,
    [Category("")]
    [DefaultString("Equip")]
    [DescriptionText("")]
    BTN_EQUIP = 790,

    [Category("Label")]
    [DefaultString("Pet")]
    [DescriptionText("")]
    LBL_PET = 791,

    [Category("Button")]
    [DefaultString("Done!")]
    [DescriptionText("")]
    BTN_DONE = 792,


    /// <summary>
    /// Counterpart of LBL_SHROOMS_DEALER_COST_SHROOMS at 740. Here &amp;val_gold comes first and
    /// &amp;val_shroo second, so &amp;val_shroo is the price in this text but the amount bought in
    /// that one.
    /// </summary>
    [Category("Label")]
    [DefaultString("Get [c:#e9b93dff]&val_gold [i:i_gold] [pr:1] for [pr:1] [c:#dc66c2ff]&val_shroo [i:i_shroo]")]
    [DescriptionText("")]
    LBL_SHROOMS_DEALER_COST_GOLD = 793,

    /// <summary>
    /// LBL_LEVEL joins LBL_PLAYER_LEVEL (624), TBL_LEVEL (890) and LBL_INF_RATING_LEVEL (1029) in
    /// reading Level, each under its own number.
    /// </summary>
    [Category("")]
    [DefaultString("Experience")]
    [DescriptionText("")]
    LBL_EXPERIENCE = 794,

    [Category("")]
    [DefaultString("Level")]
    [DescriptionText("")]
    LBL_LEVEL = 795,

    /// <summary>
    /// The text is a question, Who are you?, rather than the words in the identifier.
    /// </summary>
    [Category("")]
    [DefaultString("Who are you?")]
    [DescriptionText("")]
    LBL_CREATE_A_HERO = 796,

    [Category("Dialogs")]
    [DefaultString("Hey matey. This ain't charity, so get me some [i:i_shroo] before asking for drink!")]
    [DescriptionText("")]
    DLG_TAVERN_NOT_ENOUGH_SHRROMS_TO_ALE = 797,

    /// <summary>
    /// Male and Female take 798 and 799, so the pair can be indexed as 798 + i for i of 0 or 1.
    /// </summary>
    [Category("")]
    [DefaultString("Male")]
    [DescriptionText("")]
    LBL_MALE = 798,

    [Category("")]
    [DefaultString("Female")]
    [DescriptionText("")]
    LBL_FEMALE = 799,
    /// <summary>
    /// Reads Mansion, the same text as BTN_MANSION at 650, while the identifier names a treasury
    /// exit. The two entries are independent.
    /// </summary>
    [Category("")]
    [DefaultString("Mansion")]
    [DescriptionText("")]
    BTN_TREASURY_EXIT = 800,

    [Category("")]
    [DefaultString("Hero")]
    [DescriptionText("")]
    LBL_HERO = 801,

    [Category("")]
    [DefaultString("No Free ale today")]
    [DescriptionText("")]
    LBL_NO_FREE_ALE = 802,

    /// <summary>
    /// Reads Ok, which differs in case from BTN_OK (617). A case-insensitive text match treats them
    /// as equal; a case-sensitive one does not.
    /// </summary>
    [Category("Button")]
    [DefaultString("Ok")]
    [DescriptionText("")]
    BTN_OK_GREEN = 803,

    /// <summary>
    /// Level-up caption at 804, with body 805 holding the slot &amp;new_lvl. LBL_INFB_LEVEL_UP at
    /// 1094 reports the same event using &amp;level.
    /// </summary>
    [Category("Label")]
    [DefaultString("Level Up")]
    [DescriptionText("")]
    LBL_LEVEL_UP = 804,

    [Category("Label")]
    [DefaultString("Congratulations! You have reached level &new_lvl!")]
    [DescriptionText("")]
    LBL_LVL_REACHED = 805,

    /// <summary>
    /// LBL_OPPONENT_NOT_FOUND at 806 and LBL_NO_OPPONENT at 820 both report a failed search, the
    /// latter with an [n:] tag. LBL_USE_SEARCH at 918 is a third related text.
    /// </summary>
    [Category("Label")]
    [DefaultString("Opponent not found")]
    [DescriptionText("")]
    LBL_OPPONENT_NOT_FOUND = 806,
    [Category("")]
    [DefaultString("error!")]
    [DescriptionText("")]
    LBL_ANY_ERROR = 807,

    /// <summary>
    /// Two spaces precede the slot &amp;error_id in the stored text, so the gap before the
    /// substituted id is two spaces wide.
    /// </summary>
    [Category("")]
    [DefaultString("error id  &error_id")]
    [DescriptionText("")]
    LBL_ERROR_ID = 808,


    /// <summary>
    /// Name taken: short caption here at 809, a longer explanation in LBL_LOGIN_BUSY_DESC at 860,
    /// and DLG_HERO_ALREADY_EXISTS at 867 with different wording.
    /// </summary>
    [Category("")]
    [DefaultString("Name already exists")]
    [DescriptionText("")]
    LBL_LOGIN_BUSY = 809,

    /// <summary>
    /// &amp;value sits between a colour tag and an icon tag. Many texts reuse the generic
    /// &amp;value slot, so the slot name alone does not say which number goes in.
    /// </summary>
    [Category("Dialogs")]
    [DefaultString("Hey bro, the Magic Smoxing Mixture ain't free, in fact it costs [c:#dc66c2ff]&value [i:i_shroo] ! So, add some [i:i_shroo] first.")]
    [DescriptionText("")]
    DLG_DEALER_NOT_SHROOMS_FOR_EDIT_HERO = 810,

    /// <summary>
    /// Settings texts: caption 811 and its explanation 812, then Music, Sfx and Tooltips at 813 to
    /// 815, and the window title at 816.
    /// </summary>
    [Category("Label")]
    [DefaultString("Notifications")]
    [DescriptionText("")]
    LBL_NOTIFICATIONS = 811,

    [Category("Label")]
    [DefaultString("Notifications are the system pop-up messages that inform you about game events while you are not in game. They will notify you when your hero finishes work on Guard, Mine or completes the quest.")]
    [DescriptionText("")]
    LBL_NOTIFICATIONS_DESCR = 812,

    [Category("Label")]
    [DefaultString("Music")]
    [DescriptionText("")]
    LBL_MUSIC = 813,

    [Category("Label")]
    [DefaultString("Sfx")]
    [DescriptionText("")]
    LBL_SFX = 814,

    [Category("Label")]
    [DefaultString("Tooltips")]
    [DescriptionText("")]
    LBL_TOOLTIPS = 815,

    [Category("LabelWindow")]
    [DefaultString("Settings")]
    [DescriptionText("")]
    LBL_WND_SETTINGS = 816,

    /// <summary>
    /// A two-part message at 817 and 818, with no slots.
    /// </summary>
    [Category("Label")]
    [DefaultString("You don't have pet yet.")]
    [DescriptionText("")]
    LBL_NO_PETS = 817,

    [Category("Label")]
    [DefaultString("You can by one at merchant.")]
    [DescriptionText("")]
    LBL_CAN_BY = 818,

    [Category("Label")]
    [DefaultString("You have reached maximum level.")]
    [DescriptionText("")]
    LBL_BUILDING_HAVE_MAX_LEVEL = 819,

    [Category("Label")]
    [DefaultString("Sorry, enemy is  [n:] not found.Try again.")]
    [DescriptionText("")]
    LBL_NO_OPPONENT = 820,

    /// <summary>
    /// Gold Treasury level 2 status with the slots &amp;prcnt and &amp;param_date. The level is
    /// literal in the text.
    /// </summary>
    [Category("")]
    [DefaultString("Your Gold treasury is  [c:#feb7b5ff]Level  [c:#feb7b5ff]2 now and saves  [c:#feb7b5ff]&prcnt [i:i_gold] till  [c:#feb7b5ff]&param_date. [n:]")]
    [DescriptionText("")]
    LBL_GOLD_TREASURY_DESC_2_2_1 = 821,

    /// <summary>
    /// Caption 822, followed by its body text at 823, which uses the [i:i_shroo] tag twice.
    /// </summary>
    [Category("")]
    [DefaultString("Can't fight yet")]
    [DescriptionText("")]
    LBL_CAN_FIND = 822,

    [Category("")]
    [DefaultString("Whoa, mate, you have to rest a little bit before you get into another fight. However you can eat a [i:i_shroo] to get refreshed. ItвЂ™s been said, [i:i_shroo] can give you an incredible energy and power.")]
    [DescriptionText("")]
    LBL_CANT_FIGHT_OPPONENT = 823,

    [Category("")]
    [DefaultString("Expand")]
    [DescriptionText("")]
    LBL_EXPAND = 824,

    /// <summary>
    /// Gold arena cost at 825, with &amp;value and the gold icon. The mush version at 826 matches
    /// LBL_SHROOMS_COST in every attribute.
    /// </summary>
    [Category("")]
    [DefaultString("Cost : [c:#e9b93dff]&value [i:i_gold]")]
    [DescriptionText("")]
    LBL_ARENA_GOLD_COST = 825,

    [Category("Label")]
    [DefaultString("Cost : [c:#dc66c2ff]&value [i:i_shroo]")]
    [DescriptionText("")]
    LBL_SHROOMS_ARENA_COST = 826,

    /// <summary>
    /// Merchant prompt for when nothing is selected. The hero and mining equivalents are at 828 and
    /// 853.
    /// </summary>
    [Category("Label")]
    [DefaultString("Feel free to browse my items my friend! Which one looks good to you?")]
    [DescriptionText("")]
    LBL_MERCHANT_NO_SELECTED = 827,

    [Category("Label")]
    [DefaultString("Tap any item to select it. Drag & drop item into your hero slot to wear.")]
    [DescriptionText("")]
    LBL_HERO_NO_SELECTED = 828,

    [Category("Label")]
    [DefaultString("Effects")]
    [DescriptionText("")]
    LBL_INVENTORY_EFFECTS = 829,

    /// <summary>
    /// BTN_SKIP (830), BTN_SKIP_INTRON (1082) and BTN_SKIP_INTRO (1145) all read Skip. Only the
    /// last has a description.
    /// </summary>
    [Category("Button")]
    [DefaultString("Skip")]
    [DescriptionText("")]
    BTN_SKIP = 830,

    /// <summary>
    /// Window title 831 goes with body 832, and title 833 with body 834, whose &amp;value slot
    /// follows an [n:] tag.
    /// </summary>
    [Category("LabelWindow")]
    [DefaultString("Leaving so soon?")]
    [DescriptionText("")]
    LBL_WND_LEAVING_SO_SOON = 831,

    [Category("Label")]
    [DefaultString("Leaving already? [n:] So are you going to buy/sell all these great items?")]
    [DescriptionText("")]
    LBL_LEAVING_ALREADY = 832,

    [Category("LabelWindow")]
    [DefaultString("New items confirmation")]
    [DescriptionText("")]
    LBL_WND_NEW_ITEMS_CONFIRMATION = 833,

    [Category("Label")]
    [DefaultString("ItвЂ™s ok, I have some more [n:] items here. IвЂ™ll show them for only [n:] &value. Deal?")]
    [DescriptionText("")]
    LBL_NEW_ITEMS_CONFIRM = 834,

    /// <summary>
    /// LBL_LOADING at 835 and LBL_BUNDLES_INIT at 1176 both read Loading... and are separate ids
    /// far apart in the number range.
    /// </summary>
    [Category("Label")]
    [DefaultString("Loading...")]
    [DescriptionText("")]
    LBL_LOADING = 835,

    /// <summary>
    /// LBL_DRINK (836) and BTN_DRINK (745) hold the same word in different case. Only the button
    /// has a category.
    /// </summary>
    [Category("")]
    [DefaultString("Drink")]
    [DescriptionText("")]
    LBL_DRINK = 836,

    [Category("Button")]
    [DefaultString("Eat Mush")]
    [DescriptionText("")]
    BTN_EATSHROOM = 837,

    [Category("")]
    [DefaultString("Equip")]
    [DescriptionText("")]
    LBL_EQUIP = 838,

    /// <summary>
    /// Level 2 Mush Treasury header at 839, declared before headers 1 and 2 at 842 and 843. The 80%
    /// figure is literal, while the count and date come from &amp;count_1 and &amp;date.
    /// </summary>
    [Category("")]
    [DefaultString("Your Mush Treasury is [c:#feb7b5ff]Level [c:#feb7b5ff]2 now and saves [c:#feb7b5ff]80% of your [i:i_shroo] [n:] which is &count_1 [i:i_shroo] till &date.")]
    [DescriptionText("")]
    LBL_TREASURYS_SHROOM_HEADER_3 = 839,

    [Category("Dialogs")]
    [DefaultString("The forge is coming soon with game updates.")]
    [DescriptionText("")]
    DLG_FORGE_COMING_SOON = 840,

    [Category("")]
    [DefaultString("The guild is coming soon with game updates.")]
    [DescriptionText("")]
    DLG_GUILD_COMING_SOON = 841,

    /// <summary>
    /// Header 1 at 842 has no slots. Header 2 at 843 uses &amp;count_1 and &amp;date like header 3,
    /// so the three headers share slot names but not numeric order.
    /// </summary>
    [Category("")]
    [DefaultString("Your Mush Treasury requires repair [n:] to save any [i:i_shroo].")]
    [DescriptionText("")]
    LBL_TREASURYS_SHROOM_HEADER_1 = 842,

    [Category("")]
    [DefaultString("Your Mush Treasury is [c:#feb7b5ff]Level [c:#ffffffff]1 and now saves &count_1 [i:i_shroo] till [c:#feb7b5ff]&date.")]
    [DescriptionText("")]
    LBL_TREASURYS_SHROOM_HEADER_2 = 843,

    /// <summary>
    /// Level 1 upgrade preview with the slots &amp;count_s and &amp;count_days. The [pr:1] tag
    /// follows two [n:] tags.
    /// </summary>
    [Category("")]
    [DefaultString("[c:#feb7b5ff]Level [c:#feb7b5ff]1 [n:] [n:] [pr:1] Upgrade Mush Treasury to [c:#feb7b5ff]Level [c:#feb7b5ff]1 to save [c:#dc66c2ff]&count_s [i:i_shroo] when someone attacks you during next [c:#feb7b5ff]&count_days [c:#feb7b5ff]days.")]
    [DescriptionText("")]
    LBL_SHROOMS_LVL1 = 844,

    /// <summary>
    /// The mush level 2 preview writes 80% and 28 days literally, whereas the gold level 2 preview
    /// at 847 takes both numbers from &amp;count_prcnt and &amp;count_days. Only the gold version
    /// follows slot values.
    /// </summary>
    [Category("")]
    [DefaultString("[c:#feb7b5ff]Level [c:#feb7b5ff]2 [n:] [n:] [pr:1] Upgrade Mush Treasury to [c:#feb7b5ff]Level [c:#feb7b5ff]2 to save [c:#feb7b5ff]80% of your [i:i_shroo] when someone attacks you during next [c:#feb7b5ff]28 [c:#feb7b5ff]days.")]
    [DescriptionText("")]
    LBL_SHROOMS_LVL2 = 845,

    /// <summary>
    /// Gold level 1 preview with &amp;count_g and &amp;count_days.
    /// </summary>
    [Category("")]
    [DefaultString("[c:#feb7b5ff]Level [c:#feb7b5ff]1 [n:] [n:] [pr:1] Upgrade Gold Treasury to [c:#feb7b5ff]Level [c:#feb7b5ff]1 to &count_g [i:i_gold] when someone attacks you during next [c:#feb7b5ff]&count_days [c:#feb7b5ff]days.")]
    [DescriptionText("")]
    LBL_GOLDS_LVL1 = 846,

    [Category("")]
    [DefaultString("[c:#feb7b5ff]Level [c:#feb7b5ff]2 [n:] [n:] [pr:1] Upgrade Gold Treasury to [c:#feb7b5ff]Level [c:#feb7b5ff]2 to save [c:#feb7b5ff]&count_prcnt [c:#feb7b5ff]% of your [i:i_gold] when someone attacks you during next [c:#feb7b5ff]&count_days [c:#feb7b5ff]days.")]
    [DescriptionText("")]
    LBL_GOLDS_LVL2 = 847,

    /// <summary>
    /// Gold treasury headers: 848 has no slots, and 849 and 850 each use &amp;count_g and
    /// &amp;date_till. The date slot name differs from the &amp;date used by the mush headers.
    /// </summary>
    [Category("")]
    [DefaultString("Your Gold Treasury requires repair to save any [i:i_gold]")]
    [DescriptionText("")]
    LBL_TREASURY_GOLD_HEADER_1 = 848,

    [Category("")]
    [DefaultString("Your Gold Treasury is [c:#feb7b5ff]Level [c:#feb7b5ff]1 and now [n:] saves &count_g [i:i_gold] till [c:#feb7b5ff]&date_till.")]
    [DescriptionText("")]
    LBL_TREASURY_GOLD_HEADER_2 = 849,

    [Category("")]
    [DefaultString("Your Gold Treasury is [c:#feb7b5ff]Level [c:#feb7b5ff]2 now [n:] and saves &count_g [i:i_gold] till [c:#feb7b5ff]&date_till.")]
    [DescriptionText("")]
    LBL_TREASURY_GOLD_HEADER_3 = 850,

    [Category("")]
    [DefaultString("You can earn [i:i_shroo] in Mush Cave or add more [i:i_shroo] at Mush Dealer.")]
    [DescriptionText("")]
    LBL_EARN_SHROOMS_CAVE_DEALER = 851,

    [Category("Dialogs")]
    [DefaultString("The market is coming soon with game updates.")]
    [DescriptionText("")]
    DLG_MARKET_COMING_SOON = 852,

    /// <summary>
    /// Three [n:] tags split the text into four pieces. There are no slots.
    /// </summary>
    [Category("")]
    [DefaultString("This is your equipment [n:] for mushes gathering. [n:] Select an item for [n:] description")]
    [DescriptionText("")]
    LBL_MINING_NO_SEL = 853,

    [Category("")]
    [DefaultString("Your mining inventory is empty. Buy mining equipment at Merchant")]
    [DescriptionText("")]
    LBL_MINING_EMPTY = 854,

    /// <summary>
    /// Slots &amp;name and &amp;count, separated by [n:] tags. Here &amp;count is a number of uses,
    /// while &amp;count means other numbers in other texts, so one slot name carries a different
    /// meaning per id.
    /// </summary>
    [Category("")]
    [DefaultString("A &name. [n:] Required to gather Mushes. [n:] Amount of uses: [n:] &count.")]
    [DescriptionText("")]
    LBL_MINING_ITEM_DESC = 855,

    /// <summary>
    /// Wins, Day, Week and Month are at 856 to 859. LBL_INF_RATING_WINS at 1031 is a second Wins
    /// label.
    /// </summary>
    [Category("Label")]
    [DefaultString("Wins")]
    [DescriptionText("")]
    LBL_WINS = 856,

    [Category("Label")]
    [DefaultString("Day")]
    [DescriptionText("")]
    LBL_DAY = 857,

    [Category("Label")]
    [DefaultString("Week")]
    [DescriptionText("")]
    LBL_WEEK = 858,

    [Category("Label")]
    [DefaultString("Month")]
    [DescriptionText("")]
    LBL_MONTH = 859,

    /// <summary>
    /// The only member in the Error category. Its value, 11001, matches the number in its
    /// identifier and is the largest value below the item range that starts at 30000.
    /// </summary>
    [Category("Error")]
    [DefaultString("Wrong client version!")]
    [DescriptionText("")]
    LBL_ERR_11001 = 11001,

    /// <summary>
    /// Valued 860, though declared after 11001. It is the full explanation for a taken name, whose
    /// short caption is LBL_LOGIN_BUSY at 809.
    /// </summary>
    [Category("")]
    [DefaultString("A hero with that name already belongs to one of other players. Please choose another name.")]
    [DescriptionText("")]
    LBL_LOGIN_BUSY_DESC = 860,

    /// <summary>
    /// BTN_RENEW at 861 is next in value to LBL_WORKAHOLIC_DESC (862), though the two are declared
    /// far apart.
    /// </summary>
    [Category("Button")]
    [DefaultString("Renew")]
    [DescriptionText("")]
    BTN_RENEW = 861,

    /// <summary>
    /// LBL_POTIONS_SLOTS (863) and LBL_ITEM_SLOTS (864) resume counting just above 862. TBL_TOWER_1
    /// and TBL_TOWER_2 at 894 and 895 hold the same words in the Table category, with different
    /// capitalisation and in the opposite order.
    /// </summary>
    [Category("")]
    [DefaultString("Slots for Potions")]
    [DescriptionText("")]
    LBL_POTIONS_SLOTS = 863,

    [Category("")]
    [DefaultString("Slots for Items")]
    [DescriptionText("")]
    LBL_ITEM_SLOTS = 864,

    [Category("")]
    [DefaultString("The cage is coming soon with game updates.")]
    [DescriptionText("")]
    LBL_CAGE_COMMING_SOON = 865,

    /// <summary>
    /// An [n:] tag sits between the two words. There are no slots.
    /// </summary>
    [Category("")]
    [DefaultString("Upgrade [n:] Cost")]
    [DescriptionText("")]
    LBL_UPGRADE_COST = 866,

    [Category("")]
    [DefaultString("Hero already exists")]
    [DescriptionText("")]
    DLG_HERO_ALREADY_EXISTS = 867,

    /// <summary>
    /// Five slots, &amp;attack, &amp;defence, &amp;agility, &amp;health and &amp;luck, each
    /// followed by an [n:] tag. This order differs from the LBL_ATTACK to LBL_DEFENCE run at 683 to
    /// 687, so offsets into that run do not give this order.
    /// </summary>
    [Category("")]
    [DefaultString("Attack: &attack [n:] Defence: &defence [n:] Agility: &agility [n:] Health: &health [n:] Luck: &luck [n:]")]
    [DescriptionText("")]
    LBL_HERO_SKILLS = 868,

    /// <summary>
    /// Five building levels with the slots &amp;tower, &amp;g_treasury, &amp;s_treasury, &amp;walls
    /// and &amp;cage. LBL_HERO_MANSION_2 at 870 lists five more, ending with &amp;pet.
    /// </summary>
    [Category("")]
    [DefaultString("Tower: Level &tower [n:] Gold Treasury: Level &g_treasury [n:] Mush Treasury: Level &s_treasury [n:] Walls: Level &walls [n:] Cage: Level &cage [n:]")]
    [DescriptionText("")]
    LBL_HERO_MANSION_1 = 869,

    [Category("")]
    [DefaultString("High road: Level &h_road [n:] Landscape: Level &landscape [n:] Golden mine: Level &g_mine [n:] Stable: Level &stable [n:] Pet: &pet [n:]")]
    [DescriptionText("")]
    LBL_HERO_MANSION_2 = 870,

    /// <summary>
    /// 872 and 873 each hold only a colour tag and one word. No member holds 871, so Enum.IsDefined
    /// returns false for it.
    /// </summary>
    [Category("")]
    [DefaultString("[c:#feb7b5ff]Skills")]
    [DescriptionText("")]
    LBL_SKILLS_USER = 872,

    [Category("")]
    [DefaultString("[c:#feb7b5ff]mansion")]
    [DescriptionText("")]
    LBL_MANSION_USER = 873,

    /// <summary>
    /// Slots &amp;lvl and &amp;race, each after its own colour tag.
    /// </summary>
    [Category("")]
    [DefaultString("[c:#feb7b5ff]Level [c:#feb7b5ff]&lvl [c:#feb7b5ff]&race")]
    [DescriptionText("")]
    LBL_LVL_RACE = 874,

    [Category("Label")]
    [DefaultString("Keep")]
    [DescriptionText("")]
    LBL_KEEP = 875,

    /// <summary>
    /// Uses [n:][n:] pairs between phrases and one &amp;game_name slot. The text ends with an [n:]
    /// tag.
    /// </summary>
    [Category("Label")]
    [DefaultString("It seems that your [n:][n:] Facebook account is [n:][n:] already connected with a [n:][n:] hero in &game_name [n:][n:] game on another device.. [n:][n:] Would you like to transfer [n:][n:] hero from your other [n:][n:] device? The hero on your [n:][n:] other  is going [n:]")]
    [DescriptionText("")]
    LBL_HERO_REPLACED = 876,

    [Category("")]
    [DefaultString("Alchemy")]
    [DescriptionText("")]
    LBL_ALCHEMY = 877,

    /// <summary>
    /// LBL_MERCHANT_BUY (878) and LBL_MERCHANT_SELL (879) pair with LBL_YOU_BUY and LBL_YOU_SELL at
    /// 963 and 962, which carry similar text in lower case with a colon.
    /// </summary>
    [Category("")]
    [DefaultString("YouвЂ™re about to buy")]
    [DescriptionText("Merchant confirm dlg")]
    LBL_MERCHANT_BUY = 878,

    [Category("")]
    [DefaultString("YouвЂ™re about to sell")]
    [DescriptionText("")]
    LBL_MERCHANT_SELL = 879,

    [Category("Label")]
    [DefaultString("Equipment")]
    [DescriptionText("")]
    LBL_CAVE_EQUIPMENT = 880,

    /// <summary>
    /// 881 to 889 cover every pair of conflicting activities. Fighting is blocked by guarding,
    /// digging and questing (881 to 883). Guarding, digging and questing are each blocked by the
    /// other two (884 to 889), giving 3 + 3 × 2 = 9 entries.
    /// </summary>
    [Category("")]
    [DefaultString("You can't fight while guarding the village.")]
    [DescriptionText("")]
    LBL_CANT_FIGHT_GUARDING = 881,

    [Category("")]
    [DefaultString("You can't fight while digging mushes.")]
    [DescriptionText("")]
    LBL_CANT_FIGHT_DIGGING_SHROO = 882,

    [Category("")]
    [DefaultString("You can't fight while you're in quest.")]
    [DescriptionText("")]
    LBL_CANT_FIGHT_WHILE_QUEST = 883,

    [Category("")]
    [DefaultString("You can't  guard the village while digging mushes.")]
    [DescriptionText("")]
    LBL_CANT_GUARD_DIGGING_SHROO = 884,

    [Category("")]
    [DefaultString("You can't guard the village while you're in quest.")]
    [DescriptionText("")]
    LBL_CANT_GUARD_INQUEST = 885,

    [Category("")]
    [DefaultString("You can't dig mushes while guarding the village.")]
    [DescriptionText("")]
    LBL_CANT_DIG_SHROO_GUARDING = 886,

    [Category("")]
    [DefaultString("You can't dig mushes while you're in quest.")]
    [DescriptionText("")]
    LBL_CANT_DIG_INQUEST = 887,

    [Category("")]
    [DefaultString("You can't start a quest while guarding the village.")]
    [DescriptionText("")]
    LBL_CANT_QUEST_GUARDING = 888,

    [Category("")]
    [DefaultString("You can't start a quest while digging mushes.")]
    [DescriptionText("")]
    LBL_CANT_QUEST_DIG_SHROO = 889,

    /// <summary>
    /// The Table-category headings run from 890 to 903 and have no slots. TBL_UPGRADE_COST at 893
    /// is a single entry, not one per building.
    /// </summary>
    [Category("Table")]
    [DefaultString("Level")]
    [DescriptionText("")]
    TBL_LEVEL = 890,

    [Category("Table")]
    [DefaultString("Defence multiplier (if attacked)")]
    [DescriptionText("")]
    TBL_WALLS_1 = 891,

    [Category("Table")]
    [DefaultString("Defence against stealing minions")]
    [DescriptionText("")]
    TBL_WALLS_2 = 892,

    [Category("Table")]
    [DefaultString("Upgrade cost")]
    [DescriptionText("")]
    TBL_UPGRADE_COST = 893,

    [Category("Table")]
    [DefaultString("Slots for items")]
    [DescriptionText("")]
    TBL_TOWER_1 = 894,

    [Category("Table")]
    [DefaultString("Slots for potions")]
    [DescriptionText("")]
    TBL_TOWER_2 = 895,

    [Category("Table")]
    [DefaultString("Quests quicker by")]
    [DescriptionText("")]
    TBL_STABLE_1 = 896,

    /// <summary>
    /// TBL_ROAD_1 and TBL_ROAD_2 read the same as, or nearly the same as, LBL_EFFECT_HROAD_1 and
    /// LBL_EFFECT_HROAD_2 at 1141 and 1142, and TBL_STABLE_1 matches LBL_EFFECT_STABLE at 1143.
    /// Each pair is two ids, so editing one leaves the other.
    /// </summary>
    [Category("Table")]
    [DefaultString("Gold over regular earnings")]
    [DescriptionText("")]
    TBL_ROAD_1 = 897,

    [Category("Table")]
    [DefaultString("Chance to override rivalвЂ™s walls")]
    [DescriptionText("")]
    TBL_ROAD_2 = 898,

    [Category("Table")]
    [DefaultString("Amount of disabled High Road of the rival attack")]
    [DescriptionText("")]
    TBL_LANDSCAPE_1 = 899,

    [Category("Table")]
    [DefaultString("Chance to avoid battle")]
    [DescriptionText("")]
    TBL_LANDSCAPE_2 = 900,

    [Category("Table")]
    [DefaultString("Gold per hour")]
    [DescriptionText("")]
    TBL_GOLDENMINE_1 = 901,

    [Category("Table")]
    [DefaultString("Max minions")]
    [DescriptionText("")]
    TBL_GOLDENMINE_2 = 902,

    [Category("Table")]
    [DefaultString("% per minion")]
    [DescriptionText("")]
    TBL_GOLDENMINE_3 = 903,

    /// <summary>
    /// Battle outcome titles at 904 to 906, in the order win, lose, draw. The info-board draw texts
    /// are at 1090 and 1091.
    /// </summary>
    [Category("LabelWindow")]
    [DefaultString("You win!")]
    [DescriptionText("")]
    LBL_WND_YOU_WIN = 904,

    [Category("LabelWindow")]
    [DefaultString("You lose!")]
    [DescriptionText("")]
    LBL_WND_YOU_LOSE = 905,

    [Category("LabelWindow")]
    [DefaultString("Draw!")]
    [DescriptionText("")]
    LBL_WND_DRAW = 906,

    /// <summary>
    /// Caption 907 for the workaholic text at 862.
    /// </summary>
    [Category("")]
    [DefaultString("YouвЂ™re a workaholic")]
    [DescriptionText("")]
    LBL_WORKAHOLIC = 907,

    [Category("")]
    [DefaultString("Login contains special symbols")]
    [DescriptionText("")]
    LBL_LOGIN_SPESIAL_SYMBOLS = 908,

    [Category("Label")]
    [DefaultString("Battle results:")]
    [DescriptionText("")]
    LBL_BATTLE_RESULT = 909,

    [Category("Label")]
    [DefaultString("Zombie")]
    [DescriptionText("")]
    LBL_ZOMBIE = 910,

    /// <summary>
    /// Short forms of the fight conflicts at 911 to 913 go guard, quest, mushes, while the long
    /// forms at 881 to 883 go guard, digging, quest.
    /// </summary>
    [Category("Label")]
    [DefaultString("Can't fight while guarding the village")]
    [DescriptionText("")]
    LBL_CANT_FIGHT_INGUARD = 911,

    [Category("Label")]
    [DefaultString("Can't fight while in quest")]
    [DescriptionText("")]
    LBL_CANT_FIGHT_INQUEST = 912,

    [Category("Label")]
    [DefaultString("Can't fight while mining mushes")]
    [DescriptionText("")]
    LBL_CANT_FIGHT_INSHROOMS = 913,

    [Category("")]
    [DefaultString("Your Gold treasury is  [c:#feb7b5ff]Level  [c:#feb7b5ff]2 now and saves Your Gold treasury is [c:#feb7b5ff]Level 1 and now saves [c:#feb7b5ff]&prcnt [i:i_gold] till [c:#feb7b5ff]&param_date.")]
    [DescriptionText("")]
    LBL_GOLD_TREASURY_DESC_2_1_1 = 914,

    /// <summary>
    /// Gold Treasury upgrade line using &amp;param_lvl, at 915, far from the mush version at 738.
    /// </summary>
    [Category("")]
    [DefaultString("Upgrade Gold Treasury to [c:#feb7b5ff]Level [c:#feb7b5ff]&param_lvl")]
    [DescriptionText("")]
    LBL_GOLD_TREASURY = 915,

    /// <summary>
    /// A single slot, &amp;count. LBL_MINING_ITEM_DESC at 855 also uses &amp;count, for a different
    /// number.
    /// </summary>
    [Category("")]
    [DefaultString("Increases chance to earn [i:i_shroo] by &count")]
    [DescriptionText("")]
    LBL_MINING_DESC_2 = 916,

    /// <summary>
    /// From here, members without initializers count up from this explicit 30000, so the 46
    /// suffixes take 30000 to 30045. Inserting or removing one shifts every later implicit value;
    /// removing SuffixFailure, for example, turns SuffixDefeat from 30004 into 30003.
    /// </summary>
    [Category("Suffixes")] [DefaultString("of misfortune")] [DescriptionText("")] SuffixMisfortune = 30000,
    [Category("Suffixes")] [DefaultString("of awkwardness")] [DescriptionText("")] SuffixAwkwardness,
    [Category("Suffixes")] [DefaultString("of humiliation")] [DescriptionText("")] SuffixHumiliation,
    [Category("Suffixes")] [DefaultString("of failure")] [DescriptionText("")] SuffixFailure,
    [Category("Suffixes")] [DefaultString("of defeat")] [DescriptionText("")] SuffixDefeat,
    [Category("Suffixes")] [DefaultString("of boloney")] [DescriptionText("")] SuffixBoloney,
    [Category("Suffixes")] [DefaultString("of dizziness")] [DescriptionText("")] SuffixDizziness,
    [Category("Suffixes")] [DefaultString("of perplexity")] [DescriptionText("")] SuffixPerplexity,
    [Category("Suffixes")] [DefaultString("of disappointment")] [DescriptionText("")] SuffixDisappointment,
    [Category("Suffixes")] [DefaultString("of diffidence")] [DescriptionText("")] SuffixDiffidence,
    [Category("Suffixes")] [DefaultString("of disrespect")] [DescriptionText("")] SuffixDisrespect,
    [Category("Suffixes")] [DefaultString("of laziness")] [DescriptionText("")] SuffixLaziness,
    [Category("Suffixes")] [DefaultString("of greediness")] [DescriptionText("")] SuffixGreediness,
    [Category("Suffixes")] [DefaultString("of surprise")] [DescriptionText("")] SuffixSurprise,
    [Category("Suffixes")] [DefaultString("of compromise")] [DescriptionText("")] SuffixCompromise,
    [Category("Suffixes")] [DefaultString("of mercenariness")] [DescriptionText("")] SuffixMercenariness,
    [Category("Suffixes")] [DefaultString("of selfconfidence")] [DescriptionText("")] SuffixSelfconfidence,
    [Category("Suffixes")] [DefaultString("of compression")] [DescriptionText("")] SuffixCompression,
    [Category("Suffixes")] [DefaultString("of understanding")] [DescriptionText("")] SuffixUnderstanding,
    [Category("Suffixes")] [DefaultString("of collapse")] [DescriptionText("")] SuffixCollapse,
    [Category("Suffixes")] [DefaultString("of unexpectedness")] [DescriptionText("")] SuffixUnexpectedness,
    [Category("Suffixes")] [DefaultString("of dishonesty")] [DescriptionText("")] SuffixDishonesty,
    [Category("Suffixes")] [DefaultString("of crushing")] [DescriptionText("")] SuffixCrushing,
    /// <summary>
    /// SuffixCourage is 30023: 30000 plus the 23 implicit steps of the members above it.
    /// </summary>
    [Category("Suffixes")] [DefaultString("of courage")] [DescriptionText("")] SuffixCourage,
    [Category("Suffixes")] [DefaultString("of crazyness")] [DescriptionText("")] SuffixCrazyness,
    [Category("Suffixes")] [DefaultString("of loyalty")] [DescriptionText("")] SuffixLoyalty,
    [Category("Suffixes")] [DefaultString("of destruction")] [DescriptionText("")] SuffixDestruction,
    [Category("Suffixes")] [DefaultString("of vanishing")] [DescriptionText("")] SuffixVanishing,
    [Category("Suffixes")] [DefaultString("of inception")] [DescriptionText("")] SuffixInception,
    [Category("Suffixes")] [DefaultString("of conviction")] [DescriptionText("")] SuffixConviction,
    [Category("Suffixes")] [DefaultString("of desintegration")] [DescriptionText("")] SuffixDesintegration,
    [Category("Suffixes")] [DefaultString("of shock")] [DescriptionText("")] SuffixShock,
    [Category("Suffixes")] [DefaultString("of concussion")] [DescriptionText("")] SuffixConcussion,
    [Category("Suffixes")] [DefaultString("of victory")] [DescriptionText("")] SuffixVictory,
    [Category("Suffixes")] [DefaultString("of impression")] [DescriptionText("")] SuffixImpression,
    [Category("Suffixes")] [DefaultString("of fame")] [DescriptionText("")] SuffixFame,
    [Category("Suffixes")] [DefaultString("of respect")] [DescriptionText("")] SuffixRespect,
    [Category("Suffixes")] [DefaultString("of rampage")] [DescriptionText("")] SuffixRampage,
    [Category("Suffixes")] [DefaultString("of astonishment")] [DescriptionText("")] SuffixAstonishment,
    [Category("Suffixes")] [DefaultString("of coldness")] [DescriptionText("")] SuffixColdness,
    [Category("Suffixes")] [DefaultString("of heat")] [DescriptionText("")] SuffixHeat,
    [Category("Suffixes")] [DefaultString("of dignity")] [DescriptionText("")] SuffixDignity,
    [Category("Suffixes")] [DefaultString("of awesomeness")] [DescriptionText("")] SuffixAwesomeness,
    [Category("Suffixes")] [DefaultString("of darkness")] [DescriptionText("")] SuffixDarkness,
    [Category("Suffixes")] [DefaultString("of glory")] [DescriptionText("")] SuffixGlory,
    /// <summary>
    /// SuffixMajesty ends the suffixes at 30000 + 45 = 30045.
    /// </summary>
    [Category("Suffixes")] [DefaultString("of majesty")] [DescriptionText("")] SuffixMajesty,

    /// <summary>
    /// The Prefixes category starts here, but with no initializer the count carries straight on, so
    /// PrefixCrappy is 30046. A change of category resets nothing.
    /// </summary>
    [Category("Prefixes")] [DefaultString("crappy")] [DescriptionText("")] PrefixCrappy,
    [Category("Prefixes")] [DefaultString("nasty")] [DescriptionText("")] PrefixNasty,
    [Category("Prefixes")] [DefaultString("scabby")] [DescriptionText("")] PrefixScabby,
    [Category("Prefixes")] [DefaultString("lousy")] [DescriptionText("")] PrefixLousy,
    [Category("Prefixes")] [DefaultString("useless")] [DescriptionText("")] PrefixUseless,
    [Category("Prefixes")] [DefaultString("filthy")] [DescriptionText("")] PrefixFilthy,
    [Category("Prefixes")] [DefaultString("clumsy")] [DescriptionText("")] PrefixClumsy,
    [Category("Prefixes")] [DefaultString("repulsive")] [DescriptionText("")] PrefixRepulsive,
    [Category("Prefixes")] [DefaultString("broken")] [DescriptionText("")] PrefixBroken,
    [Category("Prefixes")] [DefaultString("dirty")] [DescriptionText("")] PrefixDirty,
    [Category("Prefixes")] [DefaultString("unfortunate")] [DescriptionText("")] PrefixUnfortunate,
    [Category("Prefixes")] [DefaultString("silly")] [DescriptionText("")] PrefixSilly,
    [Category("Prefixes")] [DefaultString("fragile")] [DescriptionText("")] PrefixFragile,
    [Category("Prefixes")] [DefaultString("brittle")] [DescriptionText("")] PrefixBrittle,
    [Category("Prefixes")] [DefaultString("funny")] [DescriptionText("")] PrefixFunny,
    [Category("Prefixes")] [DefaultString("distorted")] [DescriptionText("")] PrefixDistorted,
    [Category("Prefixes")] [DefaultString("creepy")] [DescriptionText("")] PrefixCreepy,
    [Category("Prefixes")] [DefaultString("damaged")] [DescriptionText("")] PrefixDamaged,
    [Category("Prefixes")] [DefaultString("dusty")] [DescriptionText("")] PrefixDusty,
    [Category("Prefixes")] [DefaultString("rusty")] [DescriptionText("")] PrefixRusty,
    [Category("Prefixes")] [DefaultString("coarse")] [DescriptionText("")] PrefixCoarse,
    [Category("Prefixes")] [DefaultString("scratched")] [DescriptionText("")] PrefixScratched,
    [Category("Prefixes")] [DefaultString("narrow")] [DescriptionText("")] PrefixNarrow,
    [Category("Prefixes")] [DefaultString("wide")] [DescriptionText("")] PrefixWide,
    /// <summary>
    /// PrefixCrooked is 30070, 24 steps after PrefixCrappy.
    /// </summary>
    [Category("Prefixes")] [DefaultString("crooked")] [DescriptionText("")] PrefixCrooked,
    [Category("Prefixes")] [DefaultString("neat")] [DescriptionText("")] PrefixNeat,
    [Category("Prefixes")] [DefaultString("vast")] [DescriptionText("")] PrefixVast,
    [Category("Prefixes")] [DefaultString("smooth")] [DescriptionText("")] PrefixSmooth,
    [Category("Prefixes")] [DefaultString("heavy")] [DescriptionText("")] PrefixHeavy,
    [Category("Prefixes")] [DefaultString("tidy")] [DescriptionText("")] PrefixTidy,
    [Category("Prefixes")] [DefaultString("jolly")] [DescriptionText("")] PrefixJolly,
    [Category("Prefixes")] [DefaultString("smashing")] [DescriptionText("")] PrefixSmashing,
    [Category("Prefixes")] [DefaultString("hammered")] [DescriptionText("")] PrefixHammered,
    [Category("Prefixes")] [DefaultString("cold")] [DescriptionText("")] PrefixCold,
    [Category("Prefixes")] [DefaultString("cast")] [DescriptionText("")] PrefixCast,
    [Category("Prefixes")] [DefaultString("sleek")] [DescriptionText("")] PrefixSleek,
    [Category("Prefixes")] [DefaultString("victorious")] [DescriptionText("")] PrefixVictorious,
    [Category("Prefixes")] [DefaultString("famous")] [DescriptionText("")] PrefixFamous,
    [Category("Prefixes")] [DefaultString("gorgeous")] [DescriptionText("")] PrefixGorgeous,
    [Category("Prefixes")] [DefaultString("striking")] [DescriptionText("")] PrefixStriking,
    [Category("Prefixes")] [DefaultString("frightening")] [DescriptionText("")] PrefixFrightening,
    [Category("Prefixes")] [DefaultString("grandiose")] [DescriptionText("")] PrefixGrandiose,
    [Category("Prefixes")] [DefaultString("splendid")] [DescriptionText("")] PrefixSplendid,

    /// <summary>
    /// The blank line above has no effect on numbering. PrefixMagnificent continues at 30089, and
    /// PrefixUnforgettable ends the 46 prefixes at 30091.
    /// </summary>
    [Category("Prefixes")] [DefaultString("magnificent")] [DescriptionText("")] PrefixMagnificent,
    [Category("Prefixes")] [DefaultString("awesome")] [DescriptionText("")] PrefixAwesome,
    [Category("Prefixes")] [DefaultString("unforgettable")] [DescriptionText("")] PrefixUnforgettable,

    /// <summary>
    /// Gold weapons continue the implicit count, so the 13 members from here through
    /// GoldWeaponCowboyBoot take 30092 to 30104.
    /// </summary>
    [Category("Weapon_for_gold")] [DefaultString("Plunger")] [DescriptionText("")] GoldWeaponPlunger,
    [Category("Weapon_for_gold")] [DefaultString("Fish")] [DescriptionText("")] GoldWeaponFish,
    [Category("Weapon_for_gold")] [DefaultString("Bottle")] [DescriptionText("")] GoldWeaponBottle,
    [Category("Weapon_for_gold")] [DefaultString("Skunk")] [DescriptionText("")] GoldWeaponSkunk,
    [Category("Weapon_for_gold")] [DefaultString("Swatter")] [DescriptionText("")] GoldWeaponSwatter,
    [Category("Weapon_for_gold")] [DefaultString("Broom")] [DescriptionText("")] GoldWeaponBroom,
    [Category("Weapon_for_gold")] [DefaultString("Mailbox")] [DescriptionText("")] GoldWeaponMailbox,
    [Category("Weapon_for_gold")] [DefaultString("Lolipop")] [DescriptionText("")] GoldWeaponLolipop,
    [Category("Weapon_for_gold")] [DefaultString("Hammertoy")] [DescriptionText("")] GoldWeaponHammertoy,
    [Category("Weapon_for_gold")] [DefaultString("Glove")] [DescriptionText("")] GoldWeaponGlove,
    [Category("Weapon_for_gold")] [DefaultString("Beehive")] [DescriptionText("")] GoldWeaponBeehive,
    [Category("Weapon_for_gold")] [DefaultString("Spike")] [DescriptionText("")] GoldWeaponSpike,
    [Category("Weapon_for_gold")] [DefaultString("Cowboy Boot")] [DescriptionText("")] GoldWeaponCowboyBoot,
    /// <summary>
    /// The explicit 30106 leaves 30105 without a member. One member inserted anywhere in the
    /// implicit run from SuffixMisfortune on pushes GoldWeaponCowboyBoot to 30105. A second pushes
    /// it to 30106, which C# accepts silently as a duplicate, giving two names for one value.
    /// </summary>
    [Category("Weapon_for_gold")] [DefaultString("Reinforcement")] [DescriptionText("")] GoldWeaponReinforcement = 30106,
    /// <summary>
    /// Counting resumes from 30106, so the 16 members GoldWeaponParking to GoldWeaponVoodooPrick
    /// take 30107 to 30122.
    /// </summary>
    [Category("Weapon_for_gold")] [DefaultString("Parking")] [DescriptionText("")] GoldWeaponParking,
    [Category("Weapon_for_gold")] [DefaultString("Cudgel")] [DescriptionText("")] GoldWeaponCudgel,
    [Category("Weapon_for_gold")] [DefaultString("Gummachine")] [DescriptionText("")] GoldWeaponGummachine,
    [Category("Weapon_for_gold")] [DefaultString("Oar")] [DescriptionText("")] GoldWeaponOar,
    [Category("Weapon_for_gold")] [DefaultString("Club")] [DescriptionText("")] GoldWeaponClub,
    [Category("Weapon_for_gold")] [DefaultString("Hockey")] [DescriptionText("")] GoldWeaponHockey,
    [Category("Weapon_for_gold")] [DefaultString("Racket")] [DescriptionText("")] GoldWeaponRacket,
    [Category("Weapon_for_gold")] [DefaultString("Guitar")] [DescriptionText("")] GoldWeaponGuitar,
    [Category("Weapon_for_gold")] [DefaultString("Candelier")] [DescriptionText("")] GoldWeaponCandelier,
    [Category("Weapon_for_gold")] [DefaultString("Piranhas")] [DescriptionText("")] GoldWeaponPiranhas,
    [Category("Weapon_for_gold")] [DefaultString("Wrench")] [DescriptionText("")] GoldWeaponWrench,
    [Category("Weapon_for_gold")] [DefaultString("Fireaxe")] [DescriptionText("")] GoldWeaponFireaxe,
    [Category("Weapon_for_gold")] [DefaultString("Bat")] [DescriptionText("")] GoldWeaponBat,
    [Category("Weapon_for_gold")] [DefaultString("Unicorn")] [DescriptionText("")] GoldWeaponUnicorn,
    [Category("Weapon_for_gold")] [DefaultString("Swordfish")] [DescriptionText("")] GoldWeaponSwordfish,
    [Category("Weapon_for_gold")] [DefaultString("Voodoo Prick")] [DescriptionText("")] GoldWeaponVoodooPrick,
    /// <summary>
    /// The explicit 30124 leaves 30123 free. One insertion between GoldWeaponReinforcement and here
    /// still fits, but two would give GoldWeaponVoodooPrick the value 30124 as well.
    /// </summary>
    [Category("Weapon_for_gold")] [DefaultString("Thorn Tail")] [DescriptionText("")] GoldWeaponThornTail = 30124,

    /// <summary>
    /// From GoldWeaponThornTail to GoldWeaponGenericL each weapon skips one number: 30124, 30126,
    /// 30128 and so on up to 30152. The odd values in between have no member.
    /// </summary>
    [Category("Weapon_for_gold")] [DefaultString("Holy Sceptre")] [DescriptionText("")] GoldWeaponHolySceptre = 30126,

    /// <summary>
    /// GoldWeaponGenericA to GoldWeaponGenericL are twelve members that all read Weapon, so their
    /// default texts cannot tell them apart.
    /// </summary>
    [Category("Weapon_for_gold")] [DefaultString("Weapon")] [DescriptionText("")] GoldWeaponGenericA = 30128,

    [Category("Weapon_for_gold")] [DefaultString("Weapon")] [DescriptionText("")] GoldWeaponGenericB = 30130,

    [Category("Weapon_for_gold")] [DefaultString("Weapon")] [DescriptionText("")] GoldWeaponGenericC = 30132,

    [Category("Weapon_for_gold")] [DefaultString("Weapon")] [DescriptionText("")] GoldWeaponGenericD = 30134,

    /// <summary>
    /// At 30136, between GenericD and GenericE, it is the only named weapon among the generic ones
    /// and keeps the step of two.
    /// </summary>
    [Category("Weapon_for_gold")] [DefaultString("Trident")] [DescriptionText("")] GoldWeaponTrident = 30136,
    [Category("Weapon_for_gold")] [DefaultString("Weapon")] [DescriptionText("")] GoldWeaponGenericE = 30138,

    [Category("Weapon_for_gold")] [DefaultString("Weapon")] [DescriptionText("")] GoldWeaponGenericF = 30140,

    [Category("Weapon_for_gold")] [DefaultString("Weapon")] [DescriptionText("")] GoldWeaponGenericG = 30142,

    [Category("Weapon_for_gold")] [DefaultString("Weapon")] [DescriptionText("")] GoldWeaponGenericH = 30144,

    [Category("Weapon_for_gold")] [DefaultString("Weapon")] [DescriptionText("")] GoldWeaponGenericI = 30146,

    [Category("Weapon_for_gold")] [DefaultString("Weapon")] [DescriptionText("")] GoldWeaponGenericJ = 30148,

    [Category("Weapon_for_gold")] [DefaultString("Weapon")] [DescriptionText("")] GoldWeaponGenericK = 30150,

    /// <summary>
    /// The last gold weapon, at 30152. The step of two ends here, since MiningShovel takes 30153.
    /// </summary>
    [Category("Weapon_for_gold")] [DefaultString("Weapon")] [DescriptionText("")] GoldWeaponGenericL = 30152,

    /// <summary>
    /// The mining equipment holds 30153 to 30155 in the Mining category. LBL_MINING at 640 is a
    /// separate Label entry that reads Mining.
    /// </summary>
    [Category("Mining")] [DefaultString("Shovel")] [DescriptionText("")] MiningShovel = 30153,

    [Category("Mining")] [DefaultString("Helmet")] [DescriptionText("")] MiningHelmet = 30154,
    [Category("Mining")] [DefaultString("Flashlight")] [DescriptionText("")] MiningFlashlight = 30155,

    /// <summary>
    /// A label valued 917, declared between the mining and shield items. Its value continues the
    /// label numbers from LBL_MINING_DESC_2 at 916, not the item range.
    /// </summary>
    [Category("")]
    [DefaultString("Nothing affects you at the moment.")]
    [DescriptionText("")]
    LBL_NOTHING_EFFECTS = 917,

    /// <summary>
    /// 23 shields take 30156 to 30178 with explicit values. The last seven read Shield 16 to Shield
    /// 22.
    /// </summary>
    [Category("Shields")] [DefaultString("Pizza")] [DescriptionText("")] ShieldPizza = 30156,
    [Category("Shields")] [DefaultString("Fence")] [DescriptionText("")] ShieldFence = 30157,
    [Category("Shields")] [DefaultString("SewerHatch")] [DescriptionText("")] ShieldSewerHatch = 30158,
    [Category("Shields")] [DefaultString("Shell")] [DescriptionText("")] ShieldShell = 30159,
    [Category("Shields")] [DefaultString("Turtle")] [DescriptionText("")] ShieldTurtle = 30160,
    [Category("Shields")] [DefaultString("Road Sign")] [DescriptionText("")] ShieldRoadSign = 30161,
    [Category("Shields")] [DefaultString("Chimes")] [DescriptionText("")] ShieldChimes = 30162,
    [Category("Shields")] [DefaultString("Mirror")] [DescriptionText("")] ShieldMirror = 30163,
    [Category("Shields")] [DefaultString("Timbrel")] [DescriptionText("")] ShieldTimbrel = 30164,
    [Category("Shields")] [DefaultString("Umbrella")] [DescriptionText("")] ShieldUmbrella = 30165,
    [Category("Shields")] [DefaultString("Wheel")] [DescriptionText("")] ShieldWheel = 30166,
    [Category("Shields")] [DefaultString("Oak Door")] [DescriptionText("")] ShieldOakDoor = 30167,
    [Category("Shields")] [DefaultString("SurfingBoard")] [DescriptionText("")] ShieldSurfingBoard = 30168,
    [Category("Shields")] [DefaultString("Fridge Door")] [DescriptionText("")] ShieldFridgeDoor = 30169,
    [Category("Shields")] [DefaultString("Safe Door")] [DescriptionText("")] ShieldSafeDoor = 30170,
    [Category("Shields")] [DefaultString("Eagle Shield")] [DescriptionText("")] ShieldEagle = 30171,
    [Category("Shields")] [DefaultString("Shield 16")] [DescriptionText("")] ShieldSixteen = 30172,
    [Category("Shields")] [DefaultString("Shield 17")] [DescriptionText("")] ShieldSeventeen = 30173,
    [Category("Shields")] [DefaultString("Shield 18")] [DescriptionText("")] ShieldEighteen = 30174,
    [Category("Shields")] [DefaultString("Shield 19")] [DescriptionText("")] ShieldNineteen = 30175,
    [Category("Shields")] [DefaultString("Shield 20")] [DescriptionText("")] ShieldTwenty = 30176,
    [Category("Shields")] [DefaultString("Shield 21")] [DescriptionText("")] ShieldTwentyOne = 30177,
    [Category("Shields")] [DefaultString("Shield 22")] [DescriptionText("")] ShieldTwentyTwo = 30178,

    /// <summary>
    /// 28 helmets take 30179 to 30206. Several texts are numbered, such as Helmet 22 and Helmet 24
    /// to Helmet 27.
    /// </summary>
    [Category("Helmets")] [DefaultString("Paper Bag")] [DescriptionText("")] HelmetPaperBag = 30179,
    [Category("Helmets")] [DefaultString("Hedgehog")] [DescriptionText("")] HelmetHedgehog = 30180,
    [Category("Helmets")] [DefaultString("Trash Lid")] [DescriptionText("")] HelmetTrashLid = 30181,
    [Category("Helmets")] [DefaultString("Birdhouse")] [DescriptionText("")] HelmetBirdhouse = 30182,
    [Category("Helmets")] [DefaultString("Bucket")] [DescriptionText("")] HelmetBucket = 30183,
    [Category("Helmets")] [DefaultString("Nest")] [DescriptionText("")] HelmetNest = 30184,
    [Category("Helmets")] [DefaultString("Colander")] [DescriptionText("")] HelmetColander = 30185,
    [Category("Helmets")] [DefaultString("Chickenhead")] [DescriptionText("")] HelmetChickenhead = 30186,
    [Category("Helmets")] [DefaultString("Scuba helmet")] [DescriptionText("")] HelmetScuba = 30187,
    [Category("Helmets")] [DefaultString("Road Cone")] [DescriptionText("")] HelmetRoadCone = 30188,
    [Category("Helmets")] [DefaultString("Pumpkin")] [DescriptionText("")] HelmetPumpkin = 30189,
    [Category("Helmets")] [DefaultString("Cockleshell")] [DescriptionText("")] HelmetCockleshell = 30190,
    [Category("Helmets")] [DefaultString("Wig")] [DescriptionText("")] HelmetWig = 30191,
    [Category("Helmets")] [DefaultString("Umbrella Helmet")] [DescriptionText("")] HelmetUmbrella = 30192,
    [Category("Helmets")] [DefaultString("Mummy")] [DescriptionText("")] HelmetMummy = 30193,
    [Category("Helmets")] [DefaultString("Dragon Mask")] [DescriptionText("")] HelmetDragonMask = 30194,
    [Category("Helmets")] [DefaultString("Voodoo")] [DescriptionText("")] HelmetVoodoo = 30195,
    [Category("Helmets")] [DefaultString("Pope")] [DescriptionText("")] HelmetPope = 30196,
    [Category("Helmets")] [DefaultString("Turban")] [DescriptionText("")] HelmetTurban = 30197,
    [Category("Helmets")] [DefaultString("Pharaoh")] [DescriptionText("")] HelmetPharaoh = 30198,
    [Category("Helmets")] [DefaultString("Mannequin")] [DescriptionText("")] HelmetMannequin = 30199,
    [Category("Helmets")] [DefaultString("Voodoo Mask")] [DescriptionText("")] HelmetVoodooMask = 30200,
    [Category("Helmets")] [DefaultString("Helmet 22")] [DescriptionText("")] HelmetTwentyTwo = 30201,
    [Category("Helmets")] [DefaultString("Robot head")] [DescriptionText("")] HelmetRobotHead = 30202,
    [Category("Helmets")] [DefaultString("Helmet 24")] [DescriptionText("")] HelmetTwentyFour = 30203,
    [Category("Helmets")] [DefaultString("Helmet 25")] [DescriptionText("")] HelmetTwentyFive = 30204,
    [Category("Helmets")] [DefaultString("Helmet 26")] [DescriptionText("")] HelmetTwentySix = 30205,
    [Category("Helmets")] [DefaultString("Helmet 27")] [DescriptionText("")] HelmetTwentySeven = 30206,

    /// <summary>
    /// Label 918 sits between the helmet and armor items and continues after 917.
    /// </summary>
    [Category("")]
    [DefaultString("Use search to find an opponent.")]
    [DescriptionText("")]
    LBL_USE_SEARCH = 918,

    /// <summary>
    /// 28 armor items take 30207 to 30234. Together with PlaceholderArmor605 at 605, they make up
    /// the Armor category.
    /// </summary>
    [Category("Armor")] [DefaultString("Box")] [DescriptionText("")] ArmorBox = 30207,
    [Category("Armor")] [DefaultString("Sack")] [DescriptionText("")] ArmorSack = 30208,
    [Category("Armor")] [DefaultString("Bin")] [DescriptionText("")] ArmorBin = 30209,
    [Category("Armor")] [DefaultString("Haystack")] [DescriptionText("")] ArmorHaystack = 30210,
    [Category("Armor")] [DefaultString("Basket")] [DescriptionText("")] ArmorBasket = 30211,
    [Category("Armor")] [DefaultString("Basin")] [DescriptionText("")] ArmorBasin = 30212,
    [Category("Armor")] [DefaultString("Ad Panel")] [DescriptionText("")] ArmorAdPanel = 30213,
    [Category("Armor")] [DefaultString("Chicken Suit")] [DescriptionText("")] ArmorChickenSuit = 30214,
    [Category("Armor")] [DefaultString("Scuba Suit")] [DescriptionText("")] ArmorScubaSuit = 30215,
    [Category("Armor")] [DefaultString("Chains")] [DescriptionText("")] ArmorChains = 30216,
    [Category("Armor")] [DefaultString("Teapot")] [DescriptionText("")] ArmorTeapot = 30217,
    [Category("Armor")] [DefaultString("Barrel")] [DescriptionText("")] ArmorBarrel = 30218,
    [Category("Armor")] [DefaultString("Bandage")] [DescriptionText("")] ArmorBandage = 30219,
    [Category("Armor")] [DefaultString("Hockey Suit")] [DescriptionText("")] ArmorHockeySuit = 30220,
    [Category("Armor")] [DefaultString("Wembley Guy")] [DescriptionText("")] ArmorWembleyGuy = 30221,
    [Category("Armor")] [DefaultString("Armed Jersey")] [DescriptionText("")] ArmorArmedJersey = 30222,
    [Category("Armor")] [DefaultString("Survivalist Suit")] [DescriptionText("")] ArmorSurvivalistSuit = 30223,
    [Category("Armor")] [DefaultString("Thousand Nights")] [DescriptionText("")] ArmorThousandNights = 30224,
    [Category("Armor")] [DefaultString("Safe")] [DescriptionText("")] ArmorSafe = 30225,
    [Category("Armor")] [DefaultString("Voodoo Finery")] [DescriptionText("")] ArmorVoodooFinery = 30226,
    [Category("Armor")] [DefaultString("Thorn Shell")] [DescriptionText("")] ArmorThornShell = 30227,
    [Category("Armor")] [DefaultString("Armor 21")] [DescriptionText("")] ArmorTwentyOne = 30228,
    [Category("Armor")] [DefaultString("Armor 23")] [DescriptionText("")] ArmorTwentyThree = 30229,
    [Category("Armor")] [DefaultString("Armor 24")] [DescriptionText("")] ArmorTwentyFour = 30230,
    [Category("Armor")] [DefaultString("Armor 25")] [DescriptionText("")] ArmorTwentyFive = 30231,
    [Category("Armor")] [DefaultString("Armor 26")] [DescriptionText("")] ArmorTwentySix = 30232,
    [Category("Armor")] [DefaultString("Armor 27")] [DescriptionText("")] ArmorTwentySeven = 30233,
    [Category("Armor")] [DefaultString("Armor 28")] [DescriptionText("")] ArmorTwentyEight = 30234,

    /// <summary>
    /// 919 to 925 continue the labels. Each of the window titles at 919, 922 and 924 is followed by
    /// a Label or Dialogs entry.
    /// </summary>
    [Category("LabelWindow")]
    [DefaultString("Not enough health")]
    [DescriptionText("")]
    LBL_WND_NOT_ENOUGH_HEALTH = 919,

    [Category("Label")]
    [DefaultString("Dear, you donвЂ™t look too good. You should rest for a couple of hours, or buy one of those healthy potions.")]
    [DescriptionText("")]
    LBL_HOT_HEALTH = 920,

    [Category("Button")]
    [DefaultString("Use potion")]
    [DescriptionText("")]
    BTN_USE_POTION = 921,

    [Category("LabelWindow")]
    [DefaultString("Too weak opponent")]
    [DescriptionText("")]
    LBL_WND_TOO_WEAK_OPPONENT = 922,

    /// <summary>
    /// LBL_DLG_WEAK_OPPONENT_HEALTH at 1151 holds nearly the same sentence under another id.
    /// </summary>
    [Category("Label")]
    [DefaultString("Ouch! Seems that someone has just beated this fella. Their health is too low, so they canвЂ™t be attacked for now.")]
    [DescriptionText("")]
    LBL_ENEMY_DONT_HAVE_HEALTH = 923,

    [Category("LabelWindow")]
    [DefaultString("How dare you!")]
    [DescriptionText("")]
    LBL_WND_HOW_DARE_YOU = 924,

    /// <summary>
    /// Dialogs text 925 names [i:i_shroo] once and has no slots.
    /// </summary>
    [Category("Dialogs")]
    [DefaultString("Alrighty fella, you want me to close my eyes that youвЂ™ve worked out your today quota without having enough [i:i_shroo] ? Be sure I can make you troubles if you keep acting like that.")]
    [DescriptionText("")]
    DLG_GUARD_RENEW_NOT_SHROOMS = 925,

    [Category("")]
    [DefaultString("Are you sure you donвЂ™t want to learn how to play?")]
    [DescriptionText("")]
    LBL_WANT_LERN = 926,

    /// <summary>
    /// The cave equipment lines at 927 to 929 state their percentages, 5% and 10%, as fixed text
    /// rather than in slots.
    /// </summary>
    [Category("Label")]
    [DefaultString("Required to work in cave")]
    [DescriptionText("")]
    LBL_CAVE_EQUIP_1 = 927,

    [Category("Label")]
    [DefaultString("Increases chance of success by 5%")]
    [DescriptionText("")]
    LBL_CAVE_EQUIP_2 = 928,

    [Category("Label")]
    [DefaultString("Increases chance of success by 10%")]
    [DescriptionText("")]
    LBL_CAVE_EQUIP_3 = 929,

    /// <summary>
    /// The three cost lines use different slot names, one each: &amp;param1, &amp;param2 and
    /// &amp;param3. Whatever fills them must use the slot that matches the id it shows.
    /// </summary>
    [Category("Label")]
    [DefaultString("Cost: [c:#e9b93dff]&param1 [i:i_gold]")]
    [DescriptionText("")]
    LBL_CAVE_COST_1 = 930,

    [Category("Label")]
    [DefaultString("Cost: [c:#e9b93dff]&param2 [i:i_gold]")]
    [DescriptionText("")]
    LBL_CAVE_COST_2 = 931,

    [Category("Label")]
    [DefaultString("Cost: [c:#e9b93dff]&param3 [i:i_gold]")]
    [DescriptionText("")]
    LBL_CAVE_COST_3 = 932,

    [Category("Label")]
    [DefaultString("In order to go mining you need to have at least a Shovel, but Light and Helmet increase your chance of success.")]
    [DescriptionText("")]
    LBL_CAVE_EQUIP_GNOM_SAY = 933,

    /// <summary>
    /// The absence lines at 934 to 936 each end with a full stop. LBL_WIIL_BACK at 937 is a
    /// fragment with no slot, so any time shown after it is joined on by other code.
    /// </summary>
    [Category("")]
    [DefaultString("Out for mushes.")]
    [DescriptionText("")]
    LBL_OUT_FOR_SHROOMS = 934,

    [Category("")]
    [DefaultString("Out to a quest.")]
    [DescriptionText("")]
    LBL_OUT_TO_QUEST = 935,

    [Category("")]
    [DefaultString("Out to quard the village.")]
    [DescriptionText("")]
    LBL_OUT_TO_GUARD = 936,

    [Category("")]
    [DefaultString("Will be back in")]
    [DescriptionText("")]
    LBL_WIIL_BACK = 937,

    /// <summary>
    /// 45 paid weapons take 30235 to 30279, starting one after ArmorTwentyEight at 30234. The
    /// category string contains a space, so it matches only as Paid Weapon exactly.
    /// </summary>
    [Category("Paid Weapon")] [DefaultString("Crowbar")] [DescriptionText("")] PaidWeaponCrowbar = 30235,
    [Category("Paid Weapon")] [DefaultString("Rake")] [DescriptionText("")] PaidWeaponRake = 30236,
    [Category("Paid Weapon")] [DefaultString("Pitchfork")] [DescriptionText("")] PaidWeaponPitchfork = 30237,
    [Category("Paid Weapon")] [DefaultString("Knife")] [DescriptionText("")] PaidWeaponKnife = 30238,
    [Category("Paid Weapon")] [DefaultString("Sickle")] [DescriptionText("")] PaidWeaponSickle = 30239,
    [Category("Paid Weapon")] [DefaultString("Saw")] [DescriptionText("")] PaidWeaponSaw = 30240,
    [Category("Paid Weapon")] [DefaultString("Dagger")] [DescriptionText("")] PaidWeaponDagger = 30241,
    [Category("Paid Weapon")] [DefaultString("Butcher")] [DescriptionText("")] PaidWeaponButcher = 30242,
    [Category("Paid Weapon")] [DefaultString("Hammer")] [DescriptionText("")] PaidWeaponHammer = 30243,
    [Category("Paid Weapon")] [DefaultString("Axe")] [DescriptionText("")] PaidWeaponAxe = 30244,
    [Category("Paid Weapon")] [DefaultString("Spear")] [DescriptionText("")] PaidWeaponSpear = 30245,
    [Category("Paid Weapon")] [DefaultString("Kunai")] [DescriptionText("")] PaidWeaponKunai = 30246,
    [Category("Paid Weapon")] [DefaultString("Mace")] [DescriptionText("")] PaidWeaponMace = 30247,
    [Category("Paid Weapon")] [DefaultString("Blade")] [DescriptionText("")] PaidWeaponBlade = 30248,
    [Category("Paid Weapon")] [DefaultString("Rapier")] [DescriptionText("")] PaidWeaponRapier = 30249,
    [Category("Paid Weapon")] [DefaultString("Sai")] [DescriptionText("")] PaidWeaponSai = 30250,
    [Category("Paid Weapon")] [DefaultString("Shortsword")] [DescriptionText("")] PaidWeaponShortsword = 30251,
    [Category("Paid Weapon")] [DefaultString("Yataghan")] [DescriptionText("")] PaidWeaponYataghan = 30252,
    [Category("Paid Weapon")] [DefaultString("Naginata")] [DescriptionText("")] PaidWeaponNaginata = 30253,
    [Category("Paid Weapon")] [DefaultString("Ripper")] [DescriptionText("")] PaidWeaponRipper = 30254,
    [Category("Paid Weapon")] [DefaultString("Tomahawk")] [DescriptionText("")] PaidWeaponTomahawk = 30255,
    [Category("Paid Weapon")] [DefaultString("Doubleaxe")] [DescriptionText("")] PaidWeaponDoubleaxe = 30256,
    [Category("Paid Weapon")] [DefaultString("Sabre")] [DescriptionText("")] PaidWeaponSabre = 30257,
    [Category("Paid Weapon")] [DefaultString("Katana")] [DescriptionText("")] PaidWeaponKatana = 30258,
    [Category("Paid Weapon")] [DefaultString("Ra Staff")] [DescriptionText("")] PaidWeaponRaStaff = 30259,
    [Category("Paid Weapon")] [DefaultString("Claybur")] [DescriptionText("")] PaidWeaponClaybur = 30260,
    [Category("Paid Weapon")] [DefaultString("Poison Claw")] [DescriptionText("")] PaidWeaponPoisonClaw = 30261,
    [Category("Paid Weapon")] [DefaultString("Titan Razor")] [DescriptionText("")] PaidWeaponTitanRazor = 30262,
    [Category("Paid Weapon")] [DefaultString("Stunner")] [DescriptionText("")] PaidWeaponStunner = 30263,
    [Category("Paid Weapon")] [DefaultString("Flame Eye")] [DescriptionText("")] PaidWeaponFlameEye = 30264,
    [Category("Paid Weapon")] [DefaultString("Dragon Claw")] [DescriptionText("")] PaidWeaponDragonClaw = 30265,
    [Category("Paid Weapon")] [DefaultString("Demon Axe")] [DescriptionText("")] PaidWeaponDemonAxe = 30266,
    [Category("Paid Weapon")] [DefaultString("Weapon 33")] [DescriptionText("")] PaidWeaponThirtyThree = 30267,
    [Category("Paid Weapon")] [DefaultString("Tesla Staff")] [DescriptionText("")] PaidWeaponTeslaStaff = 30268,
    [Category("Paid Weapon")] [DefaultString("Stinger")] [DescriptionText("")] PaidWeaponStinger = 30269,
    [Category("Paid Weapon")] [DefaultString("Weapon 36")] [DescriptionText("")] PaidWeaponThirtySix = 30270,
    [Category("Paid Weapon")] [DefaultString("Weapon 37")] [DescriptionText("")] PaidWeaponThirtySeven = 30271,
    [Category("Paid Weapon")] [DefaultString("Weapon 38")] [DescriptionText("")] PaidWeaponThirtyEight = 30272,
    [Category("Paid Weapon")] [DefaultString("Weapon 39")] [DescriptionText("")] PaidWeaponThirtyNine = 30273,
    [Category("Paid Weapon")] [DefaultString("Weapon 40")] [DescriptionText("")] PaidWeaponForty = 30274,
    [Category("Paid Weapon")] [DefaultString("Weapon 41")] [DescriptionText("")] PaidWeaponFortyOne = 30275,
    [Category("Paid Weapon")] [DefaultString("Weapon 42")] [DescriptionText("")] PaidWeaponFortyTwo = 30276,
    [Category("Paid Weapon")] [DefaultString("Weapon 43")] [DescriptionText("")] PaidWeaponFortyThree = 30277,
    [Category("Paid Weapon")] [DefaultString("Weapon 44")] [DescriptionText("")] PaidWeaponFortyFour = 30278,
    [Category("Paid Weapon")] [DefaultString("Weapon 45")] [DescriptionText("")] PaidWeaponFortyFive = 30279,

    /// <summary>
    /// 79 paid outfit members take 30280 to 30358 under a single category. Shield texts run through
    /// 30302, numbered Helmet texts end at 30330, and armor texts start at 30331, so the kind of
    /// item shows only in position or text, not in the category.
    /// </summary>
    [Category("Paid Outfit")] [DefaultString("Wooden Shield")] [DescriptionText("")] PaidOutfitWoodenShield = 30280,
    [Category("Paid Outfit")] [DefaultString("Leather Shield")] [DescriptionText("")] PaidOutfitLeatherShield = 30281,
    [Category("Paid Outfit")] [DefaultString("Copper Shield")] [DescriptionText("")] PaidOutfitCopperShield = 30282,
    [Category("Paid Outfit")] [DefaultString("Iron Shield")] [DescriptionText("")] PaidOutfitIronShield = 30283,
    [Category("Paid Outfit")] [DefaultString("Steel Shield")] [DescriptionText("")] PaidOutfitSteelShield = 30284,
    [Category("Paid Outfit")] [DefaultString("Brass Shield")] [DescriptionText("")] PaidOutfitBrassShield = 30285,
    [Category("Paid Outfit")] [DefaultString("Golden Shield")] [DescriptionText("")] PaidOutfitGoldenShield = 30286,
    [Category("Paid Outfit")] [DefaultString("Moonstone Shield")] [DescriptionText("")] PaidOutfitMoonstoneShield = 30287,
    [Category("Paid Outfit")] [DefaultString("Runic Shield")] [DescriptionText("")] PaidOutfitRunicShield = 30288,
    [Category("Paid Outfit")] [DefaultString("Skeleton Shield")] [DescriptionText("")] PaidOutfitSkeletonShield = 30289,
    [Category("Paid Outfit")] [DefaultString("Bull Shield")] [DescriptionText("")] PaidOutfitBullShield = 30290,
    [Category("Paid Outfit")] [DefaultString("SWAT")] [DescriptionText("")] PaidOutfitSwat = 30291,
    [Category("Paid Outfit")] [DefaultString("Dragon Shield")] [DescriptionText("")] PaidOutfitDragonShield = 30292,
    [Category("Paid Outfit")] [DefaultString("Alien Shield")] [DescriptionText("")] PaidOutfitAlienShield = 30293,
    [Category("Paid Outfit")] [DefaultString("Flame Shield")] [DescriptionText("")] PaidOutfitFlameShield = 30294,
    [Category("Paid Outfit")] [DefaultString("Demonic Shield")] [DescriptionText("")] PaidOutfitDemonicShield = 30295,
    [Category("Paid Outfit")] [DefaultString("Tesla Shield")] [DescriptionText("")] PaidOutfitTeslaShield = 30296,
    [Category("Paid Outfit")] [DefaultString("Stinging Shield")] [DescriptionText("")] PaidOutfitStingingShield = 30297,
    [Category("Paid Outfit")] [DefaultString("Shield 18")] [DescriptionText("")] PaidOutfitShieldEighteen = 30298,
    [Category("Paid Outfit")] [DefaultString("Shield 19")] [DescriptionText("")] PaidOutfitShieldNineteen = 30299,
    [Category("Paid Outfit")] [DefaultString("Shield 20")] [DescriptionText("")] PaidOutfitShieldTwenty = 30300,
    [Category("Paid Outfit")] [DefaultString("Shield 21")] [DescriptionText("")] PaidOutfitShieldTwentyOne = 30301,
    [Category("Paid Outfit")] [DefaultString("Shield 22")] [DescriptionText("")] PaidOutfitShieldTwentyTwo = 30302,
    [Category("Paid Outfit")] [DefaultString("Vietcong")] [DescriptionText("")] PaidOutfitVietcong = 30303,
    [Category("Paid Outfit")] [DefaultString("Springy")] [DescriptionText("")] PaidOutfitSpringy = 30304,
    [Category("Paid Outfit")] [DefaultString("Welding")] [DescriptionText("")] PaidOutfitWelding = 30305,
    [Category("Paid Outfit")] [DefaultString("Football")] [DescriptionText("")] PaidOutfitFootball = 30306,
    [Category("Paid Outfit")] [DefaultString("Police")] [DescriptionText("")] PaidOutfitPolice = 30307,
    [Category("Paid Outfit")] [DefaultString("Samurai")] [DescriptionText("")] PaidOutfitSamurai = 30308,
    [Category("Paid Outfit")] [DefaultString("Lawandorder")] [DescriptionText("")] PaidOutfitLawAndOrder = 30309,
    [Category("Paid Outfit")] [DefaultString("Vodakin")] [DescriptionText("")] PaidOutfitVodakin = 30310,
    [Category("Paid Outfit")] [DefaultString("Knyaz")] [DescriptionText("")] PaidOutfitKnyaz = 30311,
    [Category("Paid Outfit")] [DefaultString("Steampunk")] [DescriptionText("")] PaidOutfitSteampunk = 30312,
    [Category("Paid Outfit")] [DefaultString("Hockey Mask")] [DescriptionText("")] PaidOutfitHockeyMask = 30313,
    [Category("Paid Outfit")] [DefaultString("War Bonnet")] [DescriptionText("")] PaidOutfitWarBonnet = 30314,
    [Category("Paid Outfit")] [DefaultString("Legionary")] [DescriptionText("")] PaidOutfitLegionary = 30315,
    [Category("Paid Outfit")] [DefaultString("War Helmet")] [DescriptionText("")] PaidOutfitWarHelmet = 30316,
    [Category("Paid Outfit")] [DefaultString("Marine")] [DescriptionText("")] PaidOutfitMarine = 30317,
    [Category("Paid Outfit")] [DefaultString("Crown")] [DescriptionText("")] PaidOutfitCrown = 30318,
    [Category("Paid Outfit")] [DefaultString("Helmet 16")] [DescriptionText("")] PaidOutfitHelmetSixteen = 30319,
    [Category("Paid Outfit")] [DefaultString("Platinum Helmet")] [DescriptionText("")] PaidOutfitPlatinumHelmet = 30320,
    [Category("Paid Outfit")] [DefaultString("Titan Helmet")] [DescriptionText("")] PaidOutfitTitanHelmet = 30321,
    [Category("Paid Outfit")] [DefaultString("Dragon Skull")] [DescriptionText("")] PaidOutfitDragonSkull = 30322,
    [Category("Paid Outfit")] [DefaultString("Alien Helmet")] [DescriptionText("")] PaidOutfitAlienHelmet = 30323,
    [Category("Paid Outfit")] [DefaultString("Demon Head")] [DescriptionText("")] PaidOutfitDemonHead = 30324,
    [Category("Paid Outfit")] [DefaultString("Tesla Helmet")] [DescriptionText("")] PaidOutfitTeslaHelmet = 30325,
    [Category("Paid Outfit")] [DefaultString("Stinging Helmet")] [DescriptionText("")] PaidOutfitStingingHelmet = 30326,
    [Category("Paid Outfit")] [DefaultString("Chain Helmet")] [DescriptionText("")] PaidOutfitChainHelmet = 30327,
    [Category("Paid Outfit")] [DefaultString("Helmet 25")] [DescriptionText("")] PaidOutfitHelmetTwentyFive = 30328,
    [Category("Paid Outfit")] [DefaultString("Helmet 26")] [DescriptionText("")] PaidOutfitHelmetTwentySix = 30329,
    [Category("Paid Outfit")] [DefaultString("Helmet 27")] [DescriptionText("")] PaidOutfitHelmetTwentySeven = 30330,
    /// <summary>
    /// PaidOutfitSweatshirt at 30331 starts the last 28 paid outfits, which end with the numbered
    /// S. Armor texts at 30355 to 30358.
    /// </summary>
    [Category("Paid Outfit")] [DefaultString("Sweatshirt")] [DescriptionText("")] PaidOutfitSweatshirt = 30331,
    [Category("Paid Outfit")] [DefaultString("Weave Jacket")] [DescriptionText("")] PaidOutfitWeaveJacket = 30332,
    [Category("Paid Outfit")] [DefaultString("Shammy Jacket")] [DescriptionText("")] PaidOutfitShammyJacket = 30333,
    [Category("Paid Outfit")] [DefaultString("Leather Jacket")] [DescriptionText("")] PaidOutfitLeatherJacket = 30334,
    [Category("Paid Outfit")] [DefaultString("Rubber Armor")] [DescriptionText("")] PaidOutfitRubberArmor = 30335,
    [Category("Paid Outfit")] [DefaultString("Chain Armor")] [DescriptionText("")] PaidOutfitChainArmor = 30336,
    [Category("Paid Outfit")] [DefaultString("Brass Armor")] [DescriptionText("")] PaidOutfitBrassArmor = 30337,
    [Category("Paid Outfit")] [DefaultString("Bronze Armor")] [DescriptionText("")] PaidOutfitBronzeArmor = 30338,
    [Category("Paid Outfit")] [DefaultString("Iron Armor")] [DescriptionText("")] PaidOutfitIronArmor = 30339,
    [Category("Paid Outfit")] [DefaultString("Indian Plate")] [DescriptionText("")] PaidOutfitIndianPlate = 30340,
    [Category("Paid Outfit")] [DefaultString("Lamellar Armor")] [DescriptionText("")] PaidOutfitLamellarArmor = 30341,
    [Category("Paid Outfit")] [DefaultString("Steel Armor")] [DescriptionText("")] PaidOutfitSteelArmor = 30342,
    [Category("Paid Outfit")] [DefaultString("Chitin Armor")] [DescriptionText("")] PaidOutfitChitinArmor = 30343,
    [Category("Paid Outfit")] [DefaultString("Golden Armor")] [DescriptionText("")] PaidOutfitGoldenArmor = 30344,
    [Category("Paid Outfit")] [DefaultString("Chrome Armor")] [DescriptionText("")] PaidOutfitChromeArmor = 30345,
    [Category("Paid Outfit")] [DefaultString("Skeleton Armor")] [DescriptionText("")] PaidOutfitSkeletonArmor = 30346,
    [Category("Paid Outfit")] [DefaultString("Kevlar Armor")] [DescriptionText("")] PaidOutfitKevlarArmor = 30347,
    [Category("Paid Outfit")] [DefaultString("Platinum Armor")] [DescriptionText("")] PaidOutfitPlatinumArmor = 30348,
    [Category("Paid Outfit")] [DefaultString("Titan Armor")] [DescriptionText("")] PaidOutfitTitanArmor = 30349,
    [Category("Paid Outfit")] [DefaultString("Dragon Armor")] [DescriptionText("")] PaidOutfitDragonArmor = 30350,
    [Category("Paid Outfit")] [DefaultString("Alien Armor")] [DescriptionText("")] PaidOutfitAlienArmor = 30351,
    [Category("Paid Outfit")] [DefaultString("Demonic Armor")] [DescriptionText("")] PaidOutfitDemonicArmor = 30352,
    [Category("Paid Outfit")] [DefaultString("Tesla Armor")] [DescriptionText("")] PaidOutfitTeslaArmor = 30353,
    [Category("Paid Outfit")] [DefaultString("Stinging Armor")] [DescriptionText("")] PaidOutfitStingingArmor = 30354,
    [Category("Paid Outfit")] [DefaultString("S. Armor 25")] [DescriptionText("")] PaidOutfitSArmorTwentyFive = 30355,
    [Category("Paid Outfit")] [DefaultString("S. Armor 26")] [DescriptionText("")] PaidOutfitSArmorTwentySix = 30356,
    [Category("Paid Outfit")] [DefaultString("S. Armor 27")] [DescriptionText("")] PaidOutfitSArmorTwentySeven = 30357,
    [Category("Paid Outfit")] [DefaultString("S. Armor 28")] [DescriptionText("")] PaidOutfitSArmorTwentyEight = 30358,

    /// <summary>
    /// Tutorial steps 1 to 23 take 938 to 960, so step n is 937 + n. Steps 24 to 39 are at 1056 to
    /// 1071, so step n is 1032 + n. Code that counts steps by offset has to switch base after step
    /// 23 (960) to reach step 24 (1056).
    /// </summary>
    [Category("Label")]
    [DefaultString("Welcome to our Village! Yeah, I know the story, you were a knight and bad guys took away your treasure. Everyone who's coming keeps telling it. It must be somehow connected with the Mush Cave nearby.")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP1 = 938,

    [Category("Label")]
    [DefaultString("Hey, I know where you can vent your anger. But we'll have to get you prepared first. For starters let's buy you some weaponry.")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP2 = 939,

    [Category("Label")]
    [DefaultString("Navigate between different districts of the Village buy swiping your finger. Now swipe from right to left, to move to the Market District.")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP3 = 940,

    [Category("Label")]
    [DefaultString("Good! YouвЂ™re learning fast! Now hereвЂ™s the Merchant Store. Tap on it to enter.")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP4 = 941,

    [Category("Label")]
    [DefaultString("Why look whoвЂ™ve we got here! Welcome to my store. As youвЂ™re visiting with my friend The Elder, IвЂ™ll make some items free for you.")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP5 = 942,

    [Category("Label")]
    [DefaultString("You can see MerchantвЂ™s range of goods here. Usually all items will have prices either in [i:i_gold] or in [i:i_shroo], but Merchant is going to make an exception for you today.")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP6 = 943,

    /// <summary>
    /// &amp;item is the only slot in this step. Step 10 at 947 uses the same slot name.
    /// </summary>
    [Category("Label")]
    [DefaultString("Now tap on this &item and drag it with your finger at your hero.")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP7 = 944,

    [Category("Label")]
    [DefaultString("Alright, you got this item on you. You can see how they affect your skills here.")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP8 = 945,

    [Category("Label")]
    [DefaultString("Now letвЂ™s buy yet some armor. Tap on outfit category.")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP9 = 946,

    [Category("Label")]
    [DefaultString("This &item looks fair enough. Drag & drop it to your hero.")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP10 = 947,

    [Category("Label")]
    [DefaultString("How wonderful you look now, huh? Alright, letвЂ™s pump up your body for a bit before we go and fight someone in Arena. Hit вЂњBackвЂќ to return to the Village.")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP11 = 948,

    [Category("Label")]
    [DefaultString("You have to confirm the deal after each time you buy or sell anything at Merchant. Press Yes now as everything is free.")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP12 = 949,

    [Category("Label")]
    [DefaultString("LetвЂ™s head to your Training Room now. Tap on icon of your hero in the upper left corner to go there.")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP13 = 950,

    [Category("Label")]
    [DefaultString("We are in your Training Room. Training your skills costs [i:i_gold] . But don't worry, you will earn back the gold you spent when you bash someone in Arena.")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP14 = 951,

    [Category("Label")]
    [DefaultString("Now add one point to each of your skills. IвЂ™d suggest you to avoid improving just one or two certain skills in future, better improve them all by a bit. Tap on plus button to improve the skill.")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP15 = 952,

    [Category("Label")]
    [DefaultString("At last. YouвЂ™re now strong and ready for a battle. Hit Back to return to Village.")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP16 = 953,

    [Category("Label")]
    [DefaultString("You have to confirm training your skills as at some point training the wrong skill might be an expencive mistake.")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP17 = 954,

    [Category("Label")]
    [DefaultString("Now head to Arena. WeвЂ™ll find your rival there. Swipe from left to right to move to the Central District of the Village.")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP18 = 955,

    [Category("Label")]
    [DefaultString("The toughest guys and gals gather up in Arena to prove their skills in a fair battle. Well, almost fair. Tap at Arena to enter it.")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP19 = 956,

    [Category("Label")]
    [DefaultString("Here's some random dude. Hit Attack to fight them.")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP20 = 957,

    [Category("Label")]
    [DefaultString("You did this! How gracefully you beated their bottoms! Now letвЂ™s head back to Village.")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP21 = 958,

    [Category("Label")]
    [DefaultString("Alright friend. I will now let you continue exploring the game yourself. Each time you discover some new location IвЂ™ll be there to tell you about it. See you soon! Tap anywhere to continue.")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP22 = 959,

    /// <summary>
    /// Step 23 has the same text as step 29 at 1061, stored twice under different numbers.
    /// </summary>
    [Category("Label")]
    [DefaultString("Each time your experience points reach maximum your hero levels up! This means you can buy and wear new items!")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP23 = 960,

    [Category("Button")]
    [DefaultString("Dig more")]
    [DescriptionText("")]
    BTN_DIG_MORE = 961,

    /// <summary>
    /// LBL_YOU_SELL (962) comes before LBL_YOU_BUY (963), and both have two spaces after you're.
    /// </summary>
    [Category("")]
    [DefaultString("you're  about to sell:")]
    [DescriptionText("")]
    LBL_YOU_SELL = 962,

    [Category("")]
    [DefaultString("you're  about to buy:")]
    [DescriptionText("")]
    LBL_YOU_BUY = 963,

    [Category("Dialogs")]
    [DefaultString("You don't have enough [i:i_gold] to buy this equipment set. Earn [i:i_gold] in Guard or Arena.")]
    [DescriptionText("")]
    DLG_CAVE_NOT_GOLD = 964,

    [Category("Label")]
    [DefaultString("Not enough health for mining")]
    [DescriptionText("")]
    LBL_NOT_HELTH_TO_MINING = 965,

    /// <summary>
    /// This slot is written [value] in brackets, unlike the &amp;-prefixed slots in the other
    /// texts, so it has the form of a tag.
    /// </summary>
    [Category("Dialogs")]
    [DefaultString("Hey sport, you seem a bit exhausted to go to mining now. You should have at least [value] health! Restore your health by buying health potions at Merchant.")]
    [DescriptionText("")]
    DLG_CAVE_NOT_HELTH = 966,

    [Category("Dialogs")]
    [DefaultString("Hey, in order to eat [i:i_shroo] you need to have at least one! Earn [i:i_shroo] in Mush Cave or add some at Mush Dealer.")]
    [DescriptionText("")]
    DLG_ARENA_NOT_SHROOM_TO_EAT = 967,

    /// <summary>
    /// &amp;value and &amp;icon are both slots, so the icon comes from substituted text rather than
    /// from a fixed [i:...] tag.
    /// </summary>
    [Category("Dialogs")]
    [DefaultString("Awesome! You have successfully purchased &value &icon.")]
    [DescriptionText("")]
    DLG_DEALER_SUCCESS_GOLD_SHROO_PURCHASE = 968,

    /// <summary>
    /// The only member in the PopUp category.
    /// </summary>
    [Category("PopUp")]
    [DefaultString("You can't buy drinks while you're in quest.")]
    [DescriptionText("")]
    POP_CANT_DRINK_IN_QUEST = 969,

    [Category("")]
    [DefaultString("Help/Faq")]
    [DescriptionText("")]
    LBL_HELP_FAQ = 970,

    /// <summary>
    /// LBL_HELP_1 to LBL_HELP_30 take 971 to 1000, so LBL_HELP_n is 970 + n. Each default text
    /// equals its own identifier, so with no other text source the identifier string itself is
    /// displayed.
    /// </summary>
    [Category("")]
    [DefaultString("LBL_HELP_1")]
    [DescriptionText("")]
    LBL_HELP_1 = 971,
    [Category("")]
    [DefaultString("LBL_HELP_2")]
    [DescriptionText("")]
    LBL_HELP_2 = 972,
    [Category("")]
    [DefaultString("LBL_HELP_3")]
    [DescriptionText("")]
    LBL_HELP_3 = 973,
    [Category("")]
    [DefaultString("LBL_HELP_4")]
    [DescriptionText("")]
    LBL_HELP_4 = 974,
    [Category("")]
    [DefaultString("LBL_HELP_5")]
    [DescriptionText("")]
    LBL_HELP_5 = 975,
    [Category("")]
    [DefaultString("LBL_HELP_6")]
    [DescriptionText("")]
    LBL_HELP_6 = 976,
    [Category("")]
    [DefaultString("LBL_HELP_7")]
    [DescriptionText("")]
    LBL_HELP_7 = 977,
    [Category("")]
    [DefaultString("LBL_HELP_8")]
    [DescriptionText("")]
    LBL_HELP_8 = 978,
    [Category("")]
    [DefaultString("LBL_HELP_9")]
    [DescriptionText("")]
    LBL_HELP_9 = 979,
    [Category("")]
    [DefaultString("LBL_HELP_10")]
    [DescriptionText("")]
    LBL_HELP_10 = 980,
    [Category("")]
    [DefaultString("LBL_HELP_11")]
    [DescriptionText("")]
    LBL_HELP_11 = 981,
    [Category("")]
    [DefaultString("LBL_HELP_12")]
    [DescriptionText("")]
    LBL_HELP_12 = 982,
    [Category("")]
    [DefaultString("LBL_HELP_13")]
    [DescriptionText("")]
    LBL_HELP_13 = 983,
    [Category("")]
    [DefaultString("LBL_HELP_14")]
    [DescriptionText("")]
    LBL_HELP_14 = 984,
    [Category("")]
    [DefaultString("LBL_HELP_15")]
    [DescriptionText("")]
    LBL_HELP_15 = 985,
    [Category("")]
    [DefaultString("LBL_HELP_16")]
    [DescriptionText("")]
    LBL_HELP_16 = 986,
    [Category("")]
    [DefaultString("LBL_HELP_17")]
    [DescriptionText("")]
    LBL_HELP_17 = 987,
    [Category("")]
    [DefaultString("LBL_HELP_18")]
    [DescriptionText("")]
    LBL_HELP_18 = 988,
    [Category("")]
    [DefaultString("LBL_HELP_19")]
    [DescriptionText("")]
    LBL_HELP_19 = 989,
    [Category("")]
    [DefaultString("LBL_HELP_20")]
    [DescriptionText("")]
    LBL_HELP_20 = 990,
    [Category("")]
    [DefaultString("LBL_HELP_21")]
    [DescriptionText("")]
    LBL_HELP_21 = 991,
    [Category("")]
    [DefaultString("LBL_HELP_22")]
    [DescriptionText("")]
    LBL_HELP_22 = 992,
    [Category("")]
    [DefaultString("LBL_HELP_23")]
    [DescriptionText("")]
    LBL_HELP_23 = 993,
    [Category("")]
    [DefaultString("LBL_HELP_24")]
    [DescriptionText("")]
    LBL_HELP_24 = 994,
    [Category("")]
    [DefaultString("LBL_HELP_25")]
    [DescriptionText("")]
    LBL_HELP_25 = 995,
    [Category("")]
    [DefaultString("LBL_HELP_26")]
    [DescriptionText("")]
    LBL_HELP_26 = 996,
    [Category("")]
    [DefaultString("LBL_HELP_27")]
    [DescriptionText("")]
    LBL_HELP_27 = 997,
    [Category("")]
    [DefaultString("LBL_HELP_28")]
    [DescriptionText("")]
    LBL_HELP_28 = 998,
    [Category("")]
    [DefaultString("LBL_HELP_29")]
    [DescriptionText("")]
    LBL_HELP_29 = 999,
    /// <summary>
    /// LBL_HELP_30 closes the run at 970 + 30 = 1000.
    /// </summary>
    [Category("")]
    [DefaultString("LBL_HELP_30")]
    [DescriptionText("")]
    LBL_HELP_30 = 1000,

    /// <summary>
    /// The help headings follow BTN_MORE_HELP, at 1002 to 1007.
    /// </summary>
    [Category("Button")]
    [DefaultString("More help")]
    [DescriptionText("")]
    BTN_MORE_HELP = 1001,

    [Category("")]
    [DefaultString("What's the goal?")]
    [DescriptionText("")]
    LBL_HLP_WHAT_GOAL = 1002,

    [Category("")]
    [DefaultString("How to Play")]
    [DescriptionText("")]
    LBL_HLP_HOW_PLAY = 1003,

    [Category("")]
    [DefaultString("Arena")]
    [DescriptionText("")]
    LBL_HLP_ARENA = 1004,

    [Category("")]
    [DefaultString("Guard")]
    [DescriptionText("")]
    LBL_HLP_GUARD = 1005,

    [Category("")]
    [DefaultString("Tavern")]
    [DescriptionText("")]
    LBL_HLP_TAVERN = 1006,

    [Category("")]
    [DefaultString("Mining mushes")]
    [DescriptionText("")]
    LBL_HLP_MINING = 1007,

    [Category("Label")]
    [DefaultString("min.")]
    [DescriptionText("")]
    LBL_MINUTE = 1008,

    [Category("Label")]
    [DefaultString("Quest completed")]
    [DescriptionText("")]
    LBL_QUEST_COMPLETED = 1009,

    [Category("Label")]
    [DefaultString("Quest failed")]
    [DescriptionText("")]
    LBL_QUEST_FAILED = 1010,

    /// <summary>
    /// Quest outcome texts take 1009 to 1012. The completed and failed bodies both use
    /// &amp;boss_name.
    /// </summary>
    [Category("Label")]
    [DefaultString("You fought bravely and easily took out the &boss_name . Your loot:")]
    [DescriptionText("")]
    LBL_QUEST_IF_COMPLIT = 1011,

    [Category("")]
    [DefaultString("You failed to defeat &boss_name and thus you're leaving with nothing.")]
    [DescriptionText("")]
    LBL_QUEST_IF_FAILED = 1012,

    /// <summary>
    /// The info-board fight entries at 1013 to 1016 each use &amp;name and &amp;reward. The draw
    /// and avoid variants come later, at 1090, 1091, 1095 and 1096.
    /// </summary>
    [Category("Label")]
    [DefaultString("You have attacked and took out &name. You'e got &reward")]
    [DescriptionText("")]
    LBL_INFB_FIGHT_USER_WON = 1013,

    [Category("Label")]
    [DefaultString("You have attacked &name but failed to defeat them. You've lost &reward")]
    [DescriptionText("")]
    LBL_INFB_FIGHT_USER_LOOSE = 1014,

    [Category("Label")]
    [DefaultString("You have been attaked by &name but bravely defended and won the battle. You've got &reward")]
    [DescriptionText("")]
    LBL_INFB_FIGHT_OPPONENT_WON = 1015,

    [Category("Label")]
    [DefaultString("You have been attaked by &name and got beaten. You've lost &reward")]
    [DescriptionText("")]
    LBL_INFB_FIGHT_OPPONENT_LOOSE = 1016,

    [Category("Label")]
    [DefaultString("You have successfully mined a mush at Mush Cave.")]
    [DescriptionText("")]
    LBL_INFB_SHROOMS_CAVE_SUCCESS = 1017,

    [Category("Label")]
    [DefaultString("You've failed to mine a mush at Mush Cave.")]
    [DescriptionText("")]
    LBL_INFB_SHROOMS_CAVE_FAIL = 1018,

    [Category("Label")]
    [DefaultString("You have successfully finished a Quest. You earned &reward")]
    [DescriptionText("")]
    LBL_INFB_QUEST_SUCCESS = 1019,

    [Category("Label")]
    [DefaultString("You've failed to finish a Quest.")]
    [DescriptionText("")]
    LBL_INFB_QUEST_FAIL = 1020,

    [Category("Label")]
    [DefaultString("You've guarded village for &hours hours and earned &reward")]
    [DescriptionText("")]
    LBL_INFB_GUARD_FINISHED = 1021,

    /// <summary>
    /// Gift entry with &amp;name as its only slot.
    /// </summary>
    [Category("Label")]
    [DefaultString("You've received a gift from &name. See what's there.")]
    [DescriptionText("")]
    LBL_INFB_GIFT = 1022,

    /// <summary>
    /// Info board window title at 1023, with its buttons at 1024 to 1026 and the rating column
    /// labels at 1027 to 1031.
    /// </summary>
    [Category("LabelWindow")]
    [DefaultString("Info board")]
    [DescriptionText("")]
    LBL_WND_INFO_BOARD = 1023,

    [Category("Button")]
    [DefaultString("Watch")]
    [DescriptionText("")]
    BTN_WATCH = 1024,

    [Category("Button")]
    [DefaultString("Revenge")]
    [DescriptionText("")]
    BTN_REVENGE = 1025,

    [Category("Button")]
    [DefaultString("Where am I?")]
    [DescriptionText("")]
    BTN_WHERE_AM_I = 1026,

    [Category("Label")]
    [DefaultString("Position")]
    [DescriptionText("")]
    LBL_INF_RATING_POSITION = 1027,

    [Category("Label")]
    [DefaultString("Player")]
    [DescriptionText("")]
    LBL_INF_RATING_PLAYER = 1028,

    [Category("Label")]
    [DefaultString("Level")]
    [DescriptionText("")]
    LBL_INF_RATING_LEVEL = 1029,

    [Category("Label")]
    [DefaultString("Gold")]
    [DescriptionText("")]
    LBL_INF_RATING_GOLD = 1030,

    [Category("Label")]
    [DefaultString("Wins")]
    [DescriptionText("")]
    LBL_INF_RATING_WINS = 1031,

    [Category("")]
    [DefaultString("Error")]
    [DescriptionText("")]
    LBL_ERROR_INPUT_NAME = 1032,

    /// <summary>
    /// The 3 and 15 letter limits are literal text inside colour tags. Nothing in the enum ties
    /// them to a validation rule.
    /// </summary>
    [Category("")]
    [DefaultString("The name of the hero should be at least [c:#feb7b5ff]3 letters but no longer than [c:#feb7b5ff]15 letters. The name must also include only characters and/or numbers.")]
    [DescriptionText("")]
    LBL_ERROR_INPUT_NAME_DESC = 1033,

    [Category("")]
    [DefaultString("New Items")]
    [DescriptionText("")]
    LBL_NEW_ITEMS_DLG_COST = 1034,

    /// <summary>
    /// The rating-empty dialogs are at 1035 and 1036, then this month, this week and today at 1037
    /// to 1039. That is the reverse of the Day, Week, Month order at 857 to 859.
    /// </summary>
    [Category("Dialogs")]
    [DefaultString("You have not earned any gold")]
    [DescriptionText("")]
    DLG_INF_IF_NOT_IN_RATING_GOLD = 1035,

    [Category("Dialogs")]
    [DefaultString("You have not won any battles")]
    [DescriptionText("")]
    DLG_INF_IF_NOT_IN_WINS = 1036,

    [Category("Label")]
    [DefaultString("this month")]
    [DescriptionText("")]
    LBL_INF_THIS_MONTH = 1037,

    [Category("Label")]
    [DefaultString("this week")]
    [DescriptionText("")]
    LBL_INF_THIS_WEEK = 1038,

    [Category("Label")]
    [DefaultString("today")]
    [DescriptionText("")]
    LBL_INF_TODAY = 1039,

    [Category("LabelWindow")]
    [DefaultString("You're not listed in rating")]
    [DescriptionText("")]
    LBL_WND_INF_NOT_IN_RATING = 1040,

    [Category("LabelWindow")]
    [DefaultString("Profile")]
    [DescriptionText("")]
    LBL_WND_PROFILE = 1041,

    [Category("")]
    [DefaultString("YouвЂ™re about to upgrade your following skills:")]
    [DescriptionText("")]
    LBL_SKILL_UP_COMPLETE = 1042,

    /// <summary>
    /// LBL_SERVER_HTML at 1043 and LBL_SERVER_INVALID_ITEM at 1149 are technical error texts with
    /// no slots.
    /// </summary>
    [Category("")]
    [DefaultString("Server response: HTML!")]
    [DescriptionText("")]
    LBL_SERVER_HTML = 1043,

    [Category("Label")]
    [DefaultString("Bartender")]
    [DescriptionText("")]
    LBL_BARTENDER = 1044,

    [Category("Label")]
    [DefaultString("Stranger")]
    [DescriptionText("")]
    LBL_STRANGER = 1045,

    [Category("Label")]
    [DefaultString("Slotmachine")]
    [DescriptionText("")]
    LBL_SLOTMACHINE = 1046,

    [Category("")]
    [DefaultString("Hey friend. I'm not going to be that kind forever. Bring me some [i:i_shroo] before asking for additional items.")]
    [DescriptionText("")]
    LBL_NEW_ITEM_DESC = 1047,

    [Category("Dialogs")]
    [DefaultString("Change lenguage error.")]
    [DescriptionText("")]
    DLG_LENGUAGE_CHANGE_ERROR = 1048,

    /// <summary>
    /// Protection texts: caption 1050 with body 1049, and caption 1051 with body 1052, both bodies
    /// using &amp;item. The two captions are in different categories.
    /// </summary>
    [Category("")]
    [DefaultString("You canвЂ™t attack this hero, as heвЂ™s protected from attaks by &item.")]
    [DescriptionText("")]
    LBL_OPPONENT_PROTECTED = 1049,

    [Category("")]
    [DefaultString("CanвЂ™t attack")]
    [DescriptionText("")]
    DLG_CAPTION_OPPONENT_PROTECTED = 1050,

    [Category("Dialogs")]
    [DefaultString("Can't attack")]
    [DescriptionText("")]
    DLG_CAPTION_ITEM_PREVENT = 1051,

    [Category("")]
    [DefaultString("You canвЂ™t attack this hero, as youвЂ™re wearing &item that prevents you from attacking anyone.")]
    [DescriptionText("")]
    LBL_OPPONENT_ITEM_PREVENT = 1052,

    [Category("")]
    [DefaultString("opponent heel")]
    [DescriptionText("")]
    LBL_ARENA_OPPONENT_HEEL = 1053,

    /// <summary>
    /// &amp;questname sits inside a colour tag written with upper-case hex digits, unlike the
    /// lower-case tags elsewhere.
    /// </summary>
    [Category("Dialogs")]
    [DefaultString("Quest [c:#FEA388FF]&questname has been completed. Would you like to see results?")]
    [DescriptionText("")]
    DLG_QUEST_COMPLITE_WATCH_YES_NO = 1054,

    /// <summary>
    /// The only member in the Brag category, with the slots &amp;user, &amp;opponent and
    /// &amp;reward.
    /// </summary>
    [Category("Brag")]
    [DefaultString("&user has just defeated &opponent, and looted &reward!")]
    [DescriptionText("")]
    LBL_BRAG_ARENA = 1055,

    /// <summary>
    /// Tutorial step 24, the first of the second run, at 1032 + 24 = 1056.
    /// </summary>
    [Category("Label")]
    [DefaultString("Tavern is the place where you can take a quest and earn [i:i_gold] or even [i:i_shroo].")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP24 = 1056,

    [Category("Label")]
    [DefaultString("Travelling in quests cost energy. [n:]You can always refill your energy by buying drinks at Bartender.")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP25 = 1057,

    [Category("Label")]
    [DefaultString("Suspicios Stranger is the one who gives you Quests.")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP26 = 1058,

    [Category("Label")]
    [DefaultString("A lots of valuable [i:i_shroo] grow in Mush Cave. Mining [i:i_shroo] is dangerous for your health. But it's nothing, as you can obtain a tiny precious [i:i_shroo]!")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP27 = 1059,

    [Category("Label")]
    [DefaultString("Village Guard always needs strong guys and gals to help guarding the Village and the Chief Guard will pay you well for the job. Your salary in Guard depends on your level.")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP28 = 1060,

    [Category("Label")]
    [DefaultString("Each time your experience points reach maximum your hero levels up! This means you can buy and wear new items!")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP29 = 1061,

    [Category("Label")]
    [DefaultString("This is your Mansion. All buildings here get you some boost or add-on depending on their level.")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP30 = 1062,

    [Category("Label")]
    [DefaultString("This is your tower. It doesnвЂ™t look too pretty does it? It for sure will when youвЂ™ll upgrade it. Tower grants you room in your inventory.")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP31 = 1063,

    [Category("Label")]
    [DefaultString("This is your Treasury. When upgraded it saves your [i:i_gold] and [i:i_shroo] from getting stolen by rival.")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP32 = 1064,

    [Category("Label")]
    [DefaultString("And this is your Golden Mine. It brings you more [i:i_gold] on a daily basis. The higher it's level, the more [i:i_gold] it brings.")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP33 = 1065,

    [Category("Label")]
    [DefaultString("Let's go to the second part of your mansion now.")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP34 = 1066,

    [Category("Label")]
    [DefaultString("The stable allows you to travel faster in Quests. The higher it's level, the less time the Quests will take.")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP35 = 1067,

    [Category("Label")]
    [DefaultString("The walls increase your defence when you're under attack.")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP36 = 1068,

    [Category("Label")]
    [DefaultString("Your High Road allows you to earn more [i:i_gold] in Arena battles. It also get you a chance to disable rival Walls effect.")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP37 = 1069,

    [Category("Label")]
    [DefaultString("And the landscape gives you a chance to escape battle when someone attacks you. It can also disable rival High Road effect, and save you more [i:i_gold].")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP38 = 1070,

    /// <summary>
    /// Step 39, at 1071, closes the tutorial run.
    /// </summary>
    [Category("Label")]
    [DefaultString("Alright, got to go now. Take care, my friend.")]
    [DescriptionText("")]
    LBL_TUTORIAL_STEP39 = 1071,

    [Category("Label")]
    [DefaultString("Quest finished")]
    [DescriptionText("")]
    LBL_QUEST_FINISHED = 1072,

    [Category("Button")]
    [DefaultString("Send")]
    [DescriptionText("")]
    BTN_SEND = 1073,

    /// <summary>
    /// The WindowCaption category is used here and for WND_CAPTION_SHROOMS_DEALER at 1146 only.
    /// </summary>
    [Category("WindowCaption")]
    [DefaultString("Conversation")]
    [DescriptionText("")]
    LBL_CONVERSATION = 1074,

    [Category("Label")]
    [DefaultString("Enter recipient name")]
    [DescriptionText("")]
    LBL_RECIPIENT_NAME = 1075,

    [Category("Label")]
    [DefaultString("Enter your message here")]
    [DescriptionText("")]
    LBL_MESSAGE = 1076,

    [Category("LabelTab")]
    [DefaultString("messages")]
    [DescriptionText("")]
    LBL_MESSAGES_TAB = 1077,

    [Category("LabelTab")]
    [DefaultString("Chat room")]
    [DescriptionText("")]
    LBL_CHAT_ROOM = 1078,

    /// <summary>
    /// Fight callouts: critical and double hit at 1079 and 1080, dodge and block at 1100 and 1101.
    /// </summary>
    [Category("Label")]
    [DefaultString("Critical!")]
    [DescriptionText("")]
    LBL_FIGHT_CRITICAL_ATTACK = 1079,

    [Category("Label")]
    [DefaultString("Double hit!")]
    [DescriptionText("")]
    LBL_FIGHT_DOUBLE_HIT = 1080,

    [Category("Label")]
    [DefaultString("You have been chasing your enemy but they have cowardly hidden in a strange forest.")]
    [DescriptionText("")]
    LBL_OPPONENT_LEAVE = 1081,

    [Category("Button")]
    [DefaultString("Skip")]
    [DescriptionText("")]
    BTN_SKIP_INTRON = 1082,

    /// <summary>
    /// BTN_GOLDMINE_SHORT (1083) and BTN_TREASURY_SHORT (1093) match BTN_GOLDMINE (660) and
    /// BTN_TREASURY (654) in wording, with the same or different letter case.
    /// </summary>
    [Category("Button")]
    [DefaultString("Golden mine")]
    [DescriptionText("")]
    BTN_GOLDMINE_SHORT = 1083,

    [Category("Dialogs")]
    [DefaultString("Enemy got away")]
    [DescriptionText("")]
    DLG_ENEMY_GOT_AWAY = 1084,

    [Category("Label")]
    [DefaultString("Duration")]
    [DescriptionText("")]
    LBL_DURATION = 1085,

    [Category("Label")]
    [DefaultString("Reward")]
    [DescriptionText("")]
    LBL_REWARD = 1086,

    [Category("LabelTab")]
    [DefaultString("News")]
    [DescriptionText("")]
    LBL_NEWS = 1087,

    [Category("LabelTab")]
    [DefaultString("Friends")]
    [DescriptionText("")]
    LBL_FRIENDS = 1088,

    [Category("LabelTab")]
    [DefaultString("Rating")]
    [DescriptionText("")]
    LBL_RATING = 1089,

    [Category("Label")]
    [DefaultString("You have attacked &name but the result was draw.")]
    [DescriptionText("")]
    LBL_INFB_FIGHT_USER_DRAW = 1090,

    [Category("Label")]
    [DefaultString("You have been attaked by &name and the result was draw.")]
    [DescriptionText("")]
    LBL_INFB_FIGHT_OPPONENT_DRAW = 1091,

    [Category("Label")]
    [DefaultString("Hers:")]
    [DescriptionText("")]
    LBL_HERS = 1092,

    [Category("Button")]
    [DefaultString("Treasury")]
    [DescriptionText("")]
    BTN_TREASURY_SHORT = 1093,

    [Category("Label")]
    [DefaultString("You have reached level &level")]
    [DescriptionText("")]
    LBL_INFB_LEVEL_UP = 1094,

    /// <summary>
    /// Both use &amp;name. Tell which side attacked from each text: 1095 is the defender's message
    /// and 1096 the attacker's.
    /// </summary>
    [Category("Label")]
    [DefaultString("You have been attaked by &name but your Landscape allowed you to hide from them.")]
    [DescriptionText("")]
    LBL_INFB_FIGHT_USER_AVOID = 1095,

    [Category("Label")]
    [DefaultString("You have attacked &name but they cowardly hid in a strange forest.")]
    [DescriptionText("")]
    LBL_INFB_FIGHT_OPPONENT_AVOID = 1096,

    [Category("Label")]
    [DefaultString("You have upgraded your &building to level &level")]
    [DescriptionText("")]
    LBL_INFB_UPDATE_BUILDING = 1097,

    [Category("Label")]
    [DefaultString("Hey, you need more [i:i_shroo] to buy that amount of [i:i_gold]")]
    [DescriptionText("")]
    LBL_NOT_SHROOMS_TO_ADD_GOLD_DEALER = 1098,

    [Category("Label")]
    [DefaultString("[c:#feb7b5ff]Amulet [c:#feb7b5ff]of [c:#feb7b5ff]noob")]
    [DescriptionText("")]
    LBL_AMULET_OF_NOOB = 1099,

    [Category("Label")]
    [DefaultString("Dodge!")]
    [DescriptionText("")]
    LBL_FIGHT_DODGE = 1100,

    [Category("Label")]
    [DefaultString("Block!")]
    [DescriptionText("")]
    LBL_FIGHT_BLOCK = 1101,

    /// <summary>
    /// The item effect texts carry the description effect_item and state their numbers in the text.
    /// R001 to R009 take 1102 to 1110, so R00n is 1101 + n, although R003 at 1104 is declared after
    /// R008.
    /// </summary>
    [Category("Label")]
    [DefaultString("1.25% chance to obtain 1 Mush from rival")]
    [DescriptionText("effect_item")]
    LBL_EFFECT_ITEM_R001 = 1102,

    [Category("Label")]
    [DefaultString("0.5% chance to block damage on rival's hit")]
    [DescriptionText("effect_item")]
    LBL_EFFECT_ITEM_R002 = 1103,

    [Category("Label")]
    [DefaultString("Increases chances to perform critical attack by 1%")]
    [DescriptionText("effect_item")]
    LBL_EFFECT_ITEM_R004 = 1105,

    [Category("Label")]
    [DefaultString("Increases chances to make second hit in a row by 1%")]
    [DescriptionText("effect_item")]
    LBL_EFFECT_ITEM_R005 = 1106,

    [Category("Label")]
    [DefaultString("4% chance to disable rival's Battle Amulets and Rings")]
    [DescriptionText("effect_item")]
    LBL_EFFECT_ITEM_R006 = 1107,

    [Category("Label")]
    [DefaultString("1% chance to escape battle")]
    [DescriptionText("effect_item")]
    LBL_EFFECT_ITEM_R007 = 1108,

    [Category("Label")]
    [DefaultString("1% chance that Health will be restored after the battle as it was before the battle")]
    [DescriptionText("effect_item")]
    LBL_EFFECT_ITEM_R008 = 1109,

    [Category("Label")]
    [DefaultString("1% chance to avoid hit")]
    [DescriptionText("effect_item")]
    LBL_EFFECT_ITEM_R003 = 1104,

    /// <summary>
    /// BTN_SKIP_INTRO at 1145 is declared among the effect texts but is far from them in value.
    /// </summary>
    [Category("Button")]
    [DefaultString("Skip")]
    [DescriptionText("intro skip")]
    BTN_SKIP_INTRO = 1145,

    [Category("Label")]
    [DefaultString("2.75% chance that Health will be completely restored after the battle")]
    [DescriptionText("effect_item")]
    LBL_EFFECT_ITEM_R009 = 1110,

    /// <summary>
    /// M001 to M003 take 1111 to 1113, and P001 to P007 follow at 1114 to 1120. M004 to M019 resume
    /// at 1121 to 1136, so from M004 on, M0nn is 1117 + nn; for example, M019 is 1136.
    /// </summary>
    [Category("Label")]
    [DefaultString("Disables attacking and getting attacked in Arena")]
    [DescriptionText("effect_item")]
    LBL_EFFECT_ITEM_M001 = 1111,

    [Category("Label")]
    [DefaultString("1% chance to disable rival's effects of Potion of Active Attack and Potion of Active Defence")]
    [DescriptionText("effect_item")]
    LBL_EFFECT_ITEM_M002 = 1112,

    [Category("Label")]
    [DefaultString("1% chance to disable rival's effects of Potion of Passive Attack and Potion of Passive Defence")]
    [DescriptionText("effect_item")]
    LBL_EFFECT_ITEM_M003 = 1113,

    [Category("Label")]
    [DefaultString("Increases attack on player's attack by 30%")]
    [DescriptionText("effect_item")]
    LBL_EFFECT_ITEM_P001 = 1114,

    [Category("Label")]
    [DefaultString("Increases defence on player's attack by 30%")]
    [DescriptionText("effect_item")]
    LBL_EFFECT_ITEM_P002 = 1115,

    [Category("Label")]
    [DefaultString("Increases attack on player's defence by 30%")]
    [DescriptionText("effect_item")]
    LBL_EFFECT_ITEM_P003 = 1116,

    [Category("Label")]
    [DefaultString("Increases defence on player's defence by 30%")]
    [DescriptionText("effect_item")]
    LBL_EFFECT_ITEM_P004 = 1117,

    [Category("Label")]
    [DefaultString("Restores 50 healthpoints")]
    [DescriptionText("effect_item")]
    LBL_EFFECT_ITEM_P005 = 1118,

    [Category("Label")]
    [DefaultString("Restores 200 healthpoints")]
    [DescriptionText("effect_item")]
    LBL_EFFECT_ITEM_P006 = 1119,

    [Category("Label")]
    [DefaultString("Restores 100% Health")]
    [DescriptionText("effect_item")]
    LBL_EFFECT_ITEM_P007 = 1120,

    [Category("Label")]
    [DefaultString("0.5% chance to reduce Arena cooldown time to 10 seconds.")]
    [DescriptionText("effect_item")]
    LBL_EFFECT_ITEM_M004 = 1121,

    [Category("Label")]
    [DefaultString("1% chance to double experience on obtaining")]
    [DescriptionText("effect_item")]
    LBL_EFFECT_ITEM_M005 = 1122,

    [Category("Label")]
    [DefaultString("Health is being restored 4% faster")]
    [DescriptionText("effect_item")]
    LBL_EFFECT_ITEM_M006 = 1123,

    [Category("Label")]
    [DefaultString("Increases salary in Guard by 5%")]
    [DescriptionText("effect_item")]
    LBL_EFFECT_ITEM_M007 = 1124,

    [Category("Label")]
    [DefaultString("1% chance that Quest duration will be reduced to 10 seconds")]
    [DescriptionText("effect_item")]
    LBL_EFFECT_ITEM_M008 = 1125,

    [Category("Label")]
    [DefaultString("1% chance that Quest reward will be doubled")]
    [DescriptionText("effect_item")]
    LBL_EFFECT_ITEM_M009 = 1126,

    [Category("Label")]
    [DefaultString("Increases skills in battles against Bosses by 0.5%")]
    [DescriptionText("effect_item")]
    LBL_EFFECT_ITEM_M010 = 1127,

    [Category("Label")]
    [DefaultString("1% chance that player will get 2 Mushes instead of 1 in Mush Cave")]
    [DescriptionText("effect_item")]
    LBL_EFFECT_ITEM_M011 = 1128,

    [Category("Label")]
    [DefaultString("0.5% chance to override Mush Mining results and get 100% success")]
    [DescriptionText("effect_item")]
    LBL_EFFECT_ITEM_M012 = 1129,

    [Category("Label")]
    [DefaultString("0.5% chance that Mining will last 10 seconds")]
    [DescriptionText("effect_item")]
    LBL_EFFECT_ITEM_M013 = 1130,

    [Category("Label")]
    [DefaultString("1% chance that Mining equipment won't be used by the end of Mining.")]
    [DescriptionText("effect_item")]
    LBL_EFFECT_ITEM_M014 = 1131,

    [Category("Label")]
    [DefaultString("Increases Treasuries capacity by 5%")]
    [DescriptionText("effect_item")]
    LBL_EFFECT_ITEM_M015 = 1132,

    [Category("Label")]
    [DefaultString("0.5% chance to disable effect of rival's Treasuries")]
    [DescriptionText("effect_item")]
    LBL_EFFECT_ITEM_M016 = 1133,

    [Category("Label")]
    [DefaultString("5% chance to disable effect of Amulet of Treasury Robbery")]
    [DescriptionText("effect_item")]
    LBL_EFFECT_ITEM_M017 = 1134,

    /// <summary>
    /// The percentage is written with a comma as the decimal separator, while the other effect
    /// texts use a full stop.
    /// </summary>
    [Category("Label")]
    [DefaultString("All items at Merchant are 0,5% cheaper")]
    [DescriptionText("effect_item")]
    LBL_EFFECT_ITEM_M018 = 1135,

    [Category("Label")]
    [DefaultString("Decreases Mansion upgrades cost by 1% (except Treasuries)")]
    [DescriptionText("effect_item")]
    LBL_EFFECT_ITEM_M019 = 1136,

    /// <summary>
    /// The treasury effect lines at 1137 to 1140 use &amp;count_g and &amp;count_s. 1141 to 1143
    /// are fixed labels for the road and stable effects.
    /// </summary>
    [Category("Label")]
    [DefaultString("Saves [c:#e9b93dff]&count_g [i:i_gold]")]
    [DescriptionText("effect gold tre")]
    LBL_EFFECT_GLD_TREAS = 1137,

    [Category("Label")]
    [DefaultString("Your Gold Treasury is Level [c:#feb7b5ff]2 now and saves &count_g of [i:i_gold].")]
    [DescriptionText("effect large gold tre")]
    LBL_EFFECT_GLD_LARG_TREAS = 1138,

    [Category("Label")]
    [DefaultString("Saves &count_s [i:i_shroo]")]
    [DescriptionText("effect shroo tre")]
    LBL_EFFECT_SHROO_TRE = 1139,

    [Category("Label")]
    [DefaultString("Your Mush Treasury is Level [c:#feb7b5ff]2 now and saves &count_s of [i:i_shroo].")]
    [DescriptionText("effect large tre")]
    LBL_EFFECT_SHROO_LARG_TRE = 1140,

    [Category("Label")]
    [DefaultString("Gold over regular earnings")]
    [DescriptionText("effect road 1")]
    LBL_EFFECT_HROAD_1 = 1141,

    [Category("Label")]
    [DefaultString("Chance to override rival's walls")]
    [DescriptionText("effect road 2")]
    LBL_EFFECT_HROAD_2 = 1142,

    [Category("Label")]
    [DefaultString("Quests quicker by")]
    [DescriptionText("effect stable")]
    LBL_EFFECT_STABLE = 1143,

    /// <summary>
    /// Welcome entry for the info board at 1144, with no slots.
    /// </summary>
    [Category("Label")]
    [DefaultString("Welcome to the world of Angry Heroes!")]
    [DescriptionText("")]
    LBL_INFB_WELLCOME_TO_GAME = 1144,

    [Category("WindowCaption")]
    [DefaultString("Mush Dealer")]
    [DescriptionText("")]
    WND_CAPTION_SHROOMS_DEALER = 1146,

    [Category("Label")]
    [DefaultString("Chance to disable opponent wall")]
    [DescriptionText("")]
    LBL_CHANCE_TO_DISABLE_OPP_WALL = 1147,

    [Category("Label")]
    [DefaultString("[i:i_gold] per hour")]
    [DescriptionText("")]
    LBL_GOLD_PER_HOUR = 1148,

    [Category("")]
    [DefaultString("Server sent invalid item!")]
    [DescriptionText("")]
    LBL_SERVER_INVALID_ITEM = 1149,

    [Category("Label")]
    [DefaultString("item requires [c:ff0000ff#]level")]
    [DescriptionText("")]
    LBL_ITEM_REQ_LVL_SHORT = 1150,

    [Category("Label")]
    [DefaultString("Ouch! Seems that someone has just beated this fella. Their health is too low, so they can't be attacked for now.")]
    [DescriptionText("")]
    LBL_DLG_WEAK_OPPONENT_HEALTH = 1151,

    /// <summary>
    /// LBL_STRONG_OPPONENT and LBL_WEAK_LVL_OPPONENT at 1152 and 1153 both use &amp;level inside a
    /// colour tag.
    /// </summary>
    [Category("Label")]
    [DefaultString("You shouldn't get killed because of your own stupidity. This fella is level [c:#feb7b5ff]&level  and they're too strong for you.")]
    [DescriptionText("")]
    LBL_STRONG_OPPONENT = 1152,

    [Category("Label")]
    [DefaultString("This fella is only level [c:#feb7b5ff]&level! It's not fair to attack such weak folks for grown up ones like you.")]
    [DescriptionText("")]
    LBL_WEAK_LVL_OPPONENT = 1153,

    /// <summary>
    /// The three potions take 30359 to 30361, directly after PaidOutfitSArmorTwentyEight (30358).
    /// 30361 is the largest value in the enum.
    /// </summary>
    [Category("Potions")] [DefaultString("Small Health Potion")] [DescriptionText("")] PotionSmallHealth = 30359,

    [Category("Potions")] [DefaultString("Medium Health Potion")] [DescriptionText("")] PotionMediumHealth = 30360,

    [Category("Potions")] [DefaultString("Large Health Potion")] [DescriptionText("")] PotionLargeHealth = 30361,

    /// <summary>
    /// Label 1154 is declared after the potion items and continues the label numbers from 1153.
    /// </summary>
    [Category("Label")]
    [DefaultString("Seems that you have already attacked this hero within past hour. Try to find someone else.")]
    [DescriptionText("")]
    LBL_YOU_HAVE_ATTACKED_THIS_ENEMY_WITHIN_AN_HOUR = 1154,

    /// <summary>
    /// Valued 502, between ID_ERR_CAPTION (501) and test3 (503). Its category and default text are
    /// empty.
    /// </summary>
    [Category("")]
    [DefaultString("")]
    [DescriptionText("Р\u00A0В\u00A0Р’В\u00A0Р\u00A0вЂ™Р’В\u00A0Р\u00A0В\u00A0РІР‚в„ўР\u00A0вЂ™Р’В\u00A0Р\u00A0В\u00A0Р’В\u00A0Р\u00A0Р†Р\u00A0вЂљРІвЂћСћР\u00A0В\u00A0РІР‚в„ўР\u00A0вЂ™Р’В\u00A0Р\u00A0В\u00A0Р’В\u00A0Р\u00A0вЂ™Р’В\u00A0Р\u00A0В\u00A0Р\u00A0вЂ\u00A0Р\u00A0В\u00A0РІР‚С™Р\u00A0Р†РІР‚С›РЎС›Р\u00A0В\u00A0Р’В\u00A0Р\u00A0Р†Р\u00A0вЂљРІвЂћСћР\u00A0В\u00A0РІР‚в„ўР\u00A0вЂ™Р’В\u00A0Р\u00A0В\u00A0Р’В\u00A0Р\u00A0вЂ™Р’В\u00A0Р\u00A0В\u00A0РІР‚в„ўР\u00A0вЂ™Р’В\u00A0Р\u00A0В\u00A0Р’В\u00A0Р\u00A0В\u00A0РІР‚В\u00A0Р\u00A0В\u00A0Р’В\u00A0Р\u00A0Р†Р\u00A0вЂљРЎв„ўР\u00A0В\u00A0Р\u00A0вЂ\u00A0Р\u00A0Р†Р\u00A0вЂљРЎвЂєР\u00A0РЋРЎвЂєР\u00A0В\u00A0Р’В\u00A0Р\u00A0вЂ™Р’В\u00A0Р\u00A0В\u00A0Р\u00A0вЂ\u00A0Р\u00A0В\u00A0РІР‚С™Р\u00A0Р†РІР‚С›РЎС›Р\u00A0В\u00A0Р’В\u00A0Р\u00A0Р†Р\u00A0вЂљРІвЂћСћР\u00A0В\u00A0РІР‚в„ўР\u00A0вЂ™Р’В\u00A0Р\u00A0В\u00A0Р’В\u00A0Р\u00A0вЂ™Р’В\u00A0Р\u00A0В\u00A0РІР‚в„ўР\u00A0вЂ™Р’В\u00A0Р\u00A0В\u00A0Р’В\u00A0Р\u00A0Р†Р\u00A0вЂљРІвЂћСћР\u00A0В\u00A0РІР‚в„ўР\u00A0вЂ™Р’В\u00A0Р\u00A0В\u00A0Р’В\u00A0Р\u00A0вЂ™Р’В\u00A0Р\u00A0В\u00A0Р’В\u00A0Р\u00A0Р†Р\u00A0вЂљР’В\u00A0Р\u00A0В\u00A0Р’В\u00A0Р\u00A0вЂ™Р’В\u00A0Р\u00A0В\u00A0Р\u00A0вЂ\u00A0Р\u00A0В\u00A0РІР‚С™Р\u00A0РЋРІвЂћСћР\u00A0В\u00A0Р’")]
    test2 = 502,

    [Category("")]
    [DefaultString("")]
    [DescriptionText("Р\u00A0РЋРІР‚С™Р\u00A0В\u00A0Р’ВµР\u00A0РЋР\u00A0С“Р\u00A0РЋРІР‚С™Р\u00A0В\u00A0РЎвЂўР\u00A0В\u00A0Р\u00A0вЂ\u00A0Р\u00A0В\u00A0Р’В°Р\u00A0РЋР\u00A0РЏ Р\u00A0РЋРІР‚В¦Р\u00A0РЋР\u00A0вЂљР\u00A0В\u00A0Р’ВµР\u00A0В\u00A0Р\u00A0вЂ¦Р\u00A0РЋР\u00A0Р‰ 3")]
    test3 = 503,

    /// <summary>
    /// Declared far below the other ID_ERR_CAPTION members, it fills the gap between 600 and 603 at
    /// 602. 601 still has no member.
    /// </summary>
    [Category("Button")]
    [DefaultString("")]
    [DescriptionText("")]
    ID_ERR_CAPTION3 = 602,

    /// <summary>
    /// Valued 15, the smallest non-zero value. Its category, BUTTON, is upper case, so an ordinal
    /// comparison with the Button used by other entries fails.
    /// </summary>
    [Category("BUTTON")]
    [DefaultString("Lumi test")]
    [DescriptionText("description")]
    dada = 15,

    /// <summary>
    /// News texts take 1155 to 1161. The online attack text and the single-attacker text use
    /// &amp;name; the repeated-attack text uses &amp;count.
    /// </summary>
    [Category("Label")]
    [DefaultString("My master! [c:#feb7b5ff]&name attacked you! You can see the battle in Information Board. You can also get your revenge there!")]
    [DescriptionText("")]
    LBL_NEWS_ONLINE_ARENA = 1155,

    [Category("Label")]
    [DefaultString("My master! You're back!")]
    [DescriptionText("")]
    LBL_NEWS_OFFLINE_MY_MASTER = 1156,

    [Category("Label")]
    [DefaultString("Everything is quiet in your absence.")]
    [DescriptionText("")]
    LBL_NEWS_OFFLINE_HAPPEND_NO = 1157,

    [Category("Label")]
    [DefaultString("Something happened while you were away.")]
    [DescriptionText("")]
    LBL_NEWS_OFFLINE_HAPPEND_YES = 1158,

    [Category("Label")]
    [DefaultString("No scum dared to attack you.")]
    [DescriptionText("")]
    LBL_NEWS_OFFLINE_ARENA_NOBODY = 1159,

    [Category("Label")]
    [DefaultString("&name attacked you!")]
    [DescriptionText("")]
    LBL_NEWS_OFFLINE_ARENA_ONCE = 1160,

    [Category("Label")]
    [DefaultString("You've been attacked by &count")]
    [DescriptionText("")]
    LBL_NEWS_OFFLINE_ARENA_MORE_THEN_ONCE = 1161,

    /// <summary>
    /// Exit hint at 1162; it names the key in single quotes.
    /// </summary>
    [Category("")]
    [DefaultString("Click again 'Escape' and quit!")]
    [DescriptionText("")]
    LBL_EXIT_DBL_BACK = 1162,

    [Category("Label")]
    [DefaultString("You don't have enough mushes to skip the battle. Buy Mushes at Mush Dealer.")]
    [DescriptionText("")]
    LBL_QUEST_SKIP_NOT_SHROOMS = 1163,

    [Category("Label")]
    [DefaultString("You're too weak to accept the quest. Refill your health with health potions at Merchant.")]
    [DescriptionText("")]
    LBL_NOT_ENOUGH_HEALTH_FOR_QUEST = 1164,

    /// <summary>
    /// Authorization form texts take 1165 to 1169. LBL_MAIL has an empty category, while LBL_PASS
    /// is in Label.
    /// </summary>
    [Category("Label")]
    [DefaultString("Authorization")]
    [DescriptionText("")]
    LBL_AUTHORIZATION = 1165,

    [Category("Label")]
    [DefaultString("To save your game progress it is recommended that you register. Please enter your email and password.")]
    [DescriptionText("")]
    LBL_AUTHORIZATION_MSG1 = 1166,

    [Category("Label")]
    [DefaultString("This email is registered but the password is wrong. Please enter the correct password or use another email for registration.")]
    [DescriptionText("")]
    LBL_AUTHORIZATION_MSG2 = 1167,

    [Category("")]
    [DefaultString("Mail:")]
    [DescriptionText("")]
    LBL_MAIL = 1168,

    [Category("Label")]
    [DefaultString("Password:")]
    [DescriptionText("")]
    LBL_PASS = 1169,

    /// <summary>
    /// LBL_SKILLS_ATTACK at 1170 reads Attack, like LBL_ATTACK at 683. No member holds 1171 to
    /// 1175.
    /// </summary>
    [Category("Label")]
    [DefaultString("Attack")]
    [DescriptionText("")]
    LBL_SKILLS_ATTACK = 1170,

    [Category("Label")]
    [DefaultString("Loading...")]
    [DescriptionText("")]
    LBL_BUNDLES_INIT = 1176,

    /// <summary>
    /// Valued 20, among the smallest values in the enum. It is in the LabelWindow category, and its
    /// description is non-ASCII text kept as-is.
    /// </summary>
    [Category("LabelWindow")]
    [DefaultString("Resources data can't be blank")]
    [DescriptionText("Р’С‹Р±СЂР°СЃС‹РІР°РµС‚СЃСЏ РµСЃР»Рё РїСѓСЃС‚Р°СЏ РґР°С‚Р°, Р»РѕРєР°Р»РёР·Р°С†РёСЏ РёР»Рё СЂР°Р·СЂРµС€РµРЅРёРµ")]
    EMPTY_RESOURCES = 20,

    /// <summary>
    /// BTN_SEND_MESSAGE (1189) and BTN_BACKEX (1191) have empty default texts, so they show nothing
    /// unless another source supplies text. BTN_EXIT, between them at 1190, reads Exit.
    /// </summary>
    [Category("")]
    [DefaultString("")]
    [DescriptionText("")]
    BTN_SEND_MESSAGE = 1189,

    [Category("")]
    [DefaultString("Exit")]
    [DescriptionText("")]
    BTN_EXIT = 1190,

    [Category("")]
    [DefaultString("")]
    [DescriptionText("")]
    BTN_BACKEX = 1191,

    [Category("")]
    [DefaultString("Points")]
    [DescriptionText("")]
    LBL_POINTS = 1197,

    [Category("")]
    [DefaultString("DOWNLOAD")]
    [DescriptionText("")]
    BTN_DOWNLOAD = 1200,

    [Category("")]
    [DefaultString("Damage dealt")]
    [DescriptionText("")]
    LBL_DAMAGE_DEALT = 1229,

    [Category("")]
    [DefaultString("Upgrade (Level 1)")]
    [DescriptionText("")]
    BTN_UPGRADE_1 = 1241,

    [Category("")]
    [DefaultString("Upgrade (Level 2)")]
    [DescriptionText("")]
    BTN_UPGRADE_2 = 1242,

    [Category("")]
    [DefaultString("Save")]
    [DescriptionText("")]
    BTN_SAVE = 1260,

    [Category("")]
    [DefaultString("Delete")]
    [DescriptionText("")]
    BTN_DELETE_USER = 1265,

    [Category("")]
    [DefaultString("CREATE GUILD")]
    [DescriptionText("")]
    BTN_CREATE_GUILD = 1278,

    /// <summary>
    /// Arena and Village have no prefix and sit at 1296 and 1298 with upper-case texts.
    /// </summary>
    [Category("")]
    [DefaultString("ARENA")]
    [DescriptionText("")]
    Arena = 1296,

    [Category("")]
    [DefaultString("VILLAGE")]
    [DescriptionText("")]
    Village = 1298,

    [Category("")]
    [DefaultString("EARN MASHES")]
    [DescriptionText("")]
    BTN_EARN_SHROOMS = 1304,

    [Category("")]
    [DefaultString("UPGRADE")]
    [DescriptionText("")]
    BTN_GUILD_BUILDING_UP = 1316,

    /// <summary>
    /// BTN_ADD_FRIEND at 1343 is declared before BTN_ACCEPT (1338) and BTN_REJECT (1339), so value
    /// order and declaration order differ here too.
    /// </summary>
    [Category("")]
    [DefaultString("ADD")]
    [DescriptionText("")]
    BTN_ADD_FRIEND = 1343,

    [Category("")]
    [DefaultString("Accept")]
    [DescriptionText("")]
    BTN_ACCEPT = 1338,

    [Category("")]
    [DefaultString("Reject")]
    [DescriptionText("")]
    BTN_REJECT = 1339,

    [Category("")]
    [DefaultString("Be friends")]
    [DescriptionText("")]
    BTN_BE_FRIENDS = 1346,

    [Category("")]
    [DefaultString("Forgot password")]
    [DescriptionText("")]
    BTN_FORGOT = 1445,

    [Category("")]
    [DefaultString("Rate")]
    [DescriptionText("")]
    BTN_RATE = 1465,

    [Category("")]
    [DefaultString("Dismiss")]
    [DescriptionText("")]
    BTN_DISMISS = 1466,

    [Category("")]
    [DefaultString("Re-send")]
    [DescriptionText("")]
    BTN_RESEND = 1474,

    /// <summary>
    /// From 1500 to 1505 the values are consecutive: the edit-hero title, four Guild-category
    /// entries and the GUILD window title.
    /// </summary>
    [Category("LabelWindow")]
    [DefaultString("EDIT HERO")]
    [DescriptionText("")]
    LBL_WND_EDIT_HERO = 1500,

    [Category("Guild")]
    [DefaultString("Structure")]
    [DescriptionText("")]
    GUILD_LBL_STRUCTURE = 1501,

    [Category("Guild")]
    [DefaultString("Chat")]
    [DescriptionText("")]
    GUILD_CHAT = 1502,

    /// <summary>
    /// WAR has no GUILD prefix, but it is in the Guild category and part of the 1501 to 1504 run.
    /// </summary>
    [Category("Guild")]
    [DefaultString("War")]
    [DescriptionText("")]
    WAR = 1503,

    [Category("Guild")]
    [DefaultString("Requests")]
    [DescriptionText("")]
    GUILD_ADD_REQUESTS = 1504,

    /// <summary>
    /// The final member. It has no trailing comma, so adding a member after it means first adding a
    /// comma to this line.
    /// </summary>
    [Category("LabelWindow")]
    [DefaultString("GUILD")]
    [DescriptionText("")]
    LBL_GUILD = 1505,

}
