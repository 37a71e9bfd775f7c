/*
 * Runs a console dice game in which each side's round score is the total of five six-sided dice,
 * reached through a text menu that repeats until the player chooses Exit. Main first maximizes and
 * titles the console window through native Windows calls, then reads a menu word and dispatches to
 * rules text, a story mode or a repeatable quick-play mode. Both game modes follow the same steps:
 * read a positive round count, roll both sides from one shared Random each round, give a point to
 * the higher total, then compare the final scores to pick a win, loss or draw. All output goes
 * through PrintWithDelay, which writes one character at a time, and most messages are wrapped in a
 * set-green, print, reset-color sequence.
 */
using System;
using System.Runtime.InteropServices;

namespace davy_jones_dice_of_doom
{
    /// <summary>
    /// Holds only static members, so there is no instance state. Everything that changes during a
    /// session, such as scores, round counts and the random generator, lives in locals of Main and
    /// is passed explicitly to the helpers that need it.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Imports the console title setter from the Windows kernel library. CharSet.Unicode
        /// marshals the managed string as UTF-16, so the title's apostrophe and any non-ASCII
        /// characters pass through unchanged. Main does not check the returned bool.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        public static extern bool SetConsoleTitle(string title);
        /// <summary>
        /// ExactSpelling stops the marshaller from searching for A or W suffixed entry points,
        /// which this function does not need because it takes no string arguments. The handle it
        /// returns is only used as the first argument to ShowWindow.
        /// </summary>
        [DllImport("kernel32.dll", ExactSpelling = true)]
        private static extern IntPtr GetConsoleWindow();
        /// <summary>
        /// Imported from the Windows user library. Main calls it once with the console window
        /// handle and SW_MAXIMIZE, before any text is printed. The bool result is not read.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        /// <summary>
        /// Passed to ShowWindow as its nCmdShow argument. This call is its only use in the class.
        /// </summary>
        const int SW_MAXIMIZE = 3;
        /// <summary>
        /// The args array is never read, and all input comes from the console. The method returns
        /// only from the Exit branch, because the outer loop is unconditional and every other
        /// branch falls through to the next menu prompt.
        /// </summary>
        static void Main(string[] args)
        {
            // Declared at method scope but written and read only inside the quick-play branch,
            // where it holds the reply to the play-again question after each game.
            string answer;

            // Created once and passed into every RollDice call in both modes. All rolls across the
            // session, including replayed games and story games, therefore continue one
            // pseudo-random sequence rather than reseeding each round or each game.
            Random rnd = new Random();

            // Gets the handle of the window that hosts this console. ShowWindow needs that handle,
            // so this call has to come before it.
            IntPtr hWnd = GetConsoleWindow();
            // Maximizes the console before the welcome message, so the long story passages printed
            // later have the full screen width to wrap in.
            ShowWindow(hWnd, SW_MAXIMIZE);

            // Sets the title bar text once. Nothing else in the program changes it, so it stays
            // for the whole session.
            SetConsoleTitle("Davy Jones's Dice of Doom");

            // Each message is printed in green and the color is reset right afterwards. That way,
            // anything the player types at the following ReadLine or ReadKey appears in the
            // console's default color instead of green.
            Console.ForegroundColor = ConsoleColor.Green;

            // Blocks for half a second after the window has been maximized and titled, before the
            // first character of the welcome message appears.
            System.Threading.Thread.Sleep(500);

            // The message has 72 characters, so at 10 ms per character it takes at least about 0.7
            // seconds to finish printing. Thread.Sleep can run longer than requested but never
            // shorter.
            PrintWithDelay("Welcome aboard, mortal.\nBe ye willin' to roll the dice with a sea devil?", 10);

            // Resets the color before the menu loop starts. Each loop pass then sets green again
            // for its own prompt.
            Console.ResetColor();

            // Each pass prints the menu, reads one word and handles it completely. Story and Play
            // run their entire game inside a single pass, so the menu is shown again only after
            // that game finishes.
            while (true)
            {
                Console.ForegroundColor = ConsoleColor.Green;

                // Lists the four accepted words. The comparisons below match them only after the
                // reply has been trimmed and uppercased.
                PrintWithDelay("\nPlease, enter:\n'Play' to set sail for a quick adventure\n'Story' to embark on a grand campaign\n'Rules' to decipher the code of the game\n'Exit' to abandon ship and return to the landlubber's world\n", 10);

                Console.ResetColor();

                // Trim and ToUpper make replies such as " play " or "Play" match "PLAY". A reply
                // with extra words inside, such as "play now", matches none of the branches and
                // reaches the final else.
                string choice = Console.ReadLine().Trim().ToUpper();

                // Exit prints a farewell, waits for Enter so the text stays on screen, and then
                // returns from Main. This is the only path that ends the program normally.
                if (choice == "EXIT")
                {
                    Console.ForegroundColor = ConsoleColor.Green;

                    PrintWithDelay("\nA peculiar game, it be.\n\nCare for a round o' stones, blades, paper, lizards, and wiseman, me heartie?", 10);

                    Console.ResetColor();

                    // Blocks until Enter is pressed. Whatever was typed is discarded, and the
                    // return below follows immediately.
                    Console.ReadLine();
                    // Returning from Main ends the process. No cleanup of the console color is
                    // needed here because the color was already reset after the farewell.
                    return;
                }
                else if (choice == "RULES")
                {
                    // The Rules branch only prints text and changes no state, so the next loop
                    // pass simply reprints the menu. The separator lines use a 1 ms delay, which
                    // makes them draw about ten times faster than the 10 ms body text.
                    Console.ForegroundColor = ConsoleColor.Green;
                        PrintWithDelay("\n==========================================================", 1);
                        // Equal sums are handled by the round loops below, where they score for
                        // neither side. The number of rounds is not fixed by these rules; it is
                        // read from the player before each game.
                        PrintWithDelay("\n1. Both sides be tossin' five dice each.\n2. Whoever rolls the higher sum wins the round.\n3. Whoever wins the most rounds claims the game.\n4. ???\n5. Profit", 10);
                        PrintWithDelay("\n==========================================================", 1);

                    Console.ResetColor();
                }
                else if (choice == "STORY")
                {
                    // These score locals are scoped to the story branch. They are set to zero
                    // again right after the round count is read, so their values here are
                    // overwritten before any round is played.
                    int playerScore = 0;
                    int davyJonesScore = 0;
                    // Every case of the final result switch sets this to false. The story loop
                    // therefore ends after one complete game, and control returns to the main
                    // menu.
                    bool continueStory = true;

                    Console.ForegroundColor = ConsoleColor.Green;

                        // The story is a fixed sequence of passages. Most are followed by ReadKey,
                        // which waits for any key so the player advances at their own pace. The
                        // pressed key is echoed to the console before the next passage's leading
                        // blank lines.
                        PrintWithDelay("\nThey bound me to a cannonball, castin' me into the depths.\n\n" +
                            "The deeper I sank, the greater me despair grew. Fear and agony drowned out all me thoughts.\n" +
                            "I couldn't muster a single word, only dread and pain.", 10);
                        // Waits for a single key, which is discarded. Keys pressed while a passage
                        // is still printing stay buffered, so one of them can satisfy this wait
                        // immediately.
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "As I descended to the abyss, surrounded by darkness and feelin' the crushing weight of the sea, I closed me eyes and let out one final breath.\n" +
                            "Me last conscious thought, it were, \"Well, this be the end. At least I'll die at sea.\"\n" +
                            "Yet in that very moment, a sudden pull yanked me upward, and I lost me senses.", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "When I came to, I felt meself lyin' on a wet plank. Raindrops fell cold upon me face, and the salty sea wind brushed against me skin.\n" +
                            "A bitter cold gripped me all around. Then, I felt a sharp kick to me side and heard a thunderous cry that sent shivers to me bones,\n" +
                            "\"Arise!\"", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "I struggled to me feet, me body ached and trembled. Dizziness and pain wracked me head.\n" +
                            "With great effort, I pried open me eyes and beheld a sight most dreadful. I stood at the heart of the deck on a peculiar black ship.\n" +
                            "The vessel looked ancient, every plank worn and scarred, its tattered black sails a testament to countless battles,\n" +
                            "a ship that had weathered more storms than the mind could fathom.\n" +
                            "\n" +
                            "And, by the look of it, it had emerged victorious from every one.", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "Aye, me hearties, it was on that cursed ship that me fate took a turn, and a new chapter in me pirate life began.", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "The weather was a bloody nightmare, it was!\n" +
                            "The ship tossed and turned on those treacherous waves, caught in a howlin' tempest. The sky was as black as the ship itself.\n" +
                            "The blasted wind, it stung the eyes, makin' it hard to see a thing.\n" +
                            "\n" +
                            "Me mind raced, wonderin',\n" +
                            "\"How much time has passed? It feels like they tied me to that anchor and set me adrift just moments ago.\" \n" +
                            "\n" +
                            "But then, on the horizon, a burning, sinking ship came into view. In an instant, it dawned on me,\n" +
                            "\"That be me ship!\n" +
                            "\n" +
                            "Well, it used to be mine, at least, before I had to reckon with what I'd started...\n" +
                            "and what I'd driven others to do.\"", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "All of a sudden, a force shoved me hard from behind, and I fell flat on me chest, cryin' out in agony.\n" +
                            "That same malevolent voice bellowed,\n" +
                            "\"Stand up, and stand still, you sorry rat!\"\n" +
                            "\n" +
                            "Gatherin' every ounce of me willpower, I rose to me feet. Only then did I get a good look at the figure standin' before me.\n" +
                            "\n" +
                            "He — or it — was deathly pale, missin' a lower jaw and a whole arm. Yet he stood there, stock still, starin' me down.\n" +
                            "I realized then, with a chill runnin' down me spine, he was a bloody revenant, a walking corpse!", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "A deep, bone-chillin' fear gripped me, and I couldn't even muster a scream.\n" +
                            "I staggered backward and collided with someone behind me, who shoved me away in turn.\n" +
                            "Spinnin' 'round, I beheld another undead wretch, a giant of a man, towering over me, with a massive hole right through his chest.\n" +
                            "Glancin' around, I saw that I was surrounded by these nightmarish apparitions—corpses, but not dead.", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "There they stood, me hearties, some missin' limbs or sportin' grievous wounds. Some had monstrous chest cavities, missin' whole sides of their skulls.\n" +
                            "Dressed in sodden rags and attire from times long past, rangin' from the tattered garb of lowly deckhands to the uniforms of admirals,\n" +
                            "it was as if time itself had gone astray for me and these ancient souls.\n" +
                            "Their garments, soaked and torn, had all but lost their colors, makin' it near impossible to tell one from the other.", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "But all these revenants stood as still as the grave, unshaken by the howlin' tempest and the bitter cold that surrounded us.\n" +
                            "They stood there, gazin' at me with lifeless, pallid eyes -— eyes long devoid of the spark of life.\n" +
                            "\n" +
                            "Among 'em, I noticed familiar faces, the faces of me fellow pirates who'd sailed beside me,\n" +
                            "the very same souls who'd been cast into the depths alongside me.\n" +
                            "At first, I yearned to cry out their names, but then I saw that their eyes, too, were cold and dead.", 10);
                        Console.ReadKey();

                        // No key wait follows this passage, so the next passage begins printing as
                        // soon as this one finishes.
                        PrintWithDelay("\n\n" +
                            "\"They... they be dead as well,\" I thought.\n" +
                            "\n" +
                            "\"And I... am I dead?\" echoed the question in me mind.\n" +
                            "\n" +
                            "And then, as if the sea itself sought to deliver a cruel jest, I felt somethin' roll and slam into the back of me left leg.\n" +
                            "Glancin' down in haste, I recoiled in horror.\n" +
                            "It was the severed head of me old pirate captain, his eyes wide open, starin' right at me.", 10);

                        PrintWithDelay("\n\n" +
                            "The blood oozing from that severed head spread in all directions, and me fear only grew.\n" +
                            "\n" +
                            "I lifted me leg to avoid touchin' the encroaching pool of blood, takin' a step back.\n" +
                            "Lookin' around, I saw that all them revenants focused their lifeless gaze upon me alone.\n" +
                            "Amidst the maddening fear, the rain that blurred me vision, and the wind that chilled me to the bone, I felt me heart pound like a drum within me chest.\n" +
                            "\n" +
                            "\"No. I'm still alive,\" echoed in me mind.\n" +
                            "\"And I won't meet such a fate!\" I thought as I dashed toward the ship's edge.\n" +
                            "\n" +
                            "But the undead wouldn't let me pass.\n" +
                            "Cold, lifeless hands, with a grip of unimaginable strength, blocked me way, refusing to yield.", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "I retreated a few steps, turned, and made for the opposite side, yet still, they wouldn't relent.\n" +
                            "\n" +
                            "\"No!\" I cried out.\n" +
                            "\"Let me go! I won't die here!\" I kept on shouting.\n" +
                            "\n" +
                            "Then, out of nowhere, someone grabbed me from behind and hurled me backward. I crashed onto me back, the pain surging through me, and I shut me eyes.\n" +
                            "When I opened me eyes again, I found meself gazing into the eyes of me old captain, his severed head.", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "With a scream, I leapt to me feet, feelin' me entire being drenched in blood from that decapitated noggin.\n" +
                            "\n" +
                            "\"Here?\"\n" +
                            "A low, calm, yet no less terrifying voice emerged from the crowd of the undead.\n" +
                            "\n" +
                            "A voice that seemed to crawl under me skin and seep into me very bones.\n" +
                            "I heard footsteps approaching from the throng of the dead.\n" +
                            "The undead parted, making way for this mysterious figure.", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "And then I spotted him, I did.\n" +
                            "\n" +
                            "Unlike the rest of them wretched souls surroundin' me, this figure was clad in a lookin' new black coat. His sturdy boots shone, a gleam in the stormy darkness.\n" +
                            "On his left hip hung a long cutlass, held firm in one hand. Both his hands were sheathed in black leather gloves.\n" +
                            "Atop his head perched a massive bicorne. In the center of that two-pointed hat was stitched a small, childlike skull, and beneath it, two intersecting bones.\n" +
                            "He looked entirely alive, save for his face.", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "His face, I tell ye, was green as seaweed.\n" +
                            "The upper part somewhat human, but further down, it sprouted eight tendrils like an octopus. He had nostrils where a nose should be, and from them, a faint blue smoke did curl.\n" +
                            "His lips were unseen beneath them tendrils, but his eyes, them eyes were saucers almost glowin' white.", 10);
                        Console.ReadKey();

                        // The embedded "\r\n" pairs are written character by character like all
                        // other text. The carriage return moves the cursor to the start of the
                        // line and the line feed then advances it.
                        PrintWithDelay("\n\n" +
                            "\"Know ye where 'ere' be?\" asked this enigmatic figure, in the same calm and penetratin' tone.\r\n" +
                            "\n" +
                            "\"Wh-what?\" I could only muster, me voice tremblin'.\n" +
                            "Fear mixed with bewilderment at what be transpirin'.\r\n" +
                            "\n" +
                            "\"Ye said ye don't be wishin' to die 'ere.'\n" +
                            "Likely, ye know where 'ere' be. Where be ye, then?\" the creature in the black coat continued, slowly drawin' near,\n" +
                            "like the tide approachin' a forsaken shore.\n" +
                            "\n" +
                            "\"I... I don't know,\" I whispered, almost as if speakin' too loud would summon even more horrors from the abyss.", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "\"Oh, by no means,\" retorted this mysterious figure.\n" +
                            "\"Ye see, I've taken great care to ensure that all who dare set sail be aware of me ship.\"\n" +
                            "\n" +
                            "The creature drew close, almost encroaching upon me.\n" +
                            "I staggered astern, but the cursed crew of the dead held me ground.", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "\"... and they be knowin' 'bout me,\" the black-clad specter continued,\n" +
                            "\"For I be the one whose name ye curse in each other's tales.", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "The one whose name strikes terror into yer hearts when ye be left alone.", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "The one most of ye lay eyes on in yer final moments.", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "The one who'll guide ye on that final journey from this realm.\"", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "\"It can't be,\" I pondered.", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "\"Ye be welcome aboard the Flying Dutchman,\"\n" +
                            "the sea-devil declared, then turned and sauntered off at a leisurely pace.\n" +
                            "\n" +
                            "As he drew near the severed head, he paused and fixed his gaze upon it.\n" +
                            "\n" +
                            "\"Someone be fightin' till the bitter end to deny a simple truth of human life. Be so scared, and yet so desperately resistin'.\"\n" +
                            "He halted facing me and cast his eyes upon me old mates amid the ghastly crew.", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "\"And another soul be gripped by the same fear, yet embracin' that truth with humble heart.\"\n" +
                            "He fixed his gaze upon me, never once averting his eyes, and nudged the captain's noggin toward me very feet.\n" +
                            "\n" +
                            "Its soulless orbs fixed upon me stare.", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "\"Paths may be different, but the final reckoning be the same,\"\n" +
                            "the creature spoke and his words hanging heavy in the air like a shroud.\n" +
                            "\n" +
                            "He moved closer to me.\n" +
                            "I instinctively took a step back, but the relentless grip of the undead around me refused to let me retreat.", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "\"As the end draws nigh, how do ye wish to meet it?\" the sea-devil inquired.\n" +
                            "\n" +
                            "\"I don't be wishin' to meet me end,\" I confessed with terror evident in me voice.", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "The monster let out a dark chuckle, its eerie echoes filling the air.\n" +
                            "\n" +
                            "\"Such matters ain't within the hands of mortal souls,\" he retorted.\n" +
                            "\n" +
                            "Then, he turned away, slow and deliberate, and muttered,\n" +
                            "\"In truth, I be too merciful for the likes of ye.\"\n" +
                            "\n" +
                            "He paused, not looking back, and declared,\n" +
                            "\"So, I'll ask ye one last time: What path do ye choose?\"", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "\"This can't be,\" I muttered beneath me breath, me eyes roving o'er the gathered spirits of the departed.\n" +
                            "\n" +
                            "There they stood, me old shipmates and comrades,\n" +
                            "the very ones I had led in a futile revolt against the merciless killer and tyrant of a captain.\n" +
                            "\n" +
                            "The same captain whose severed head now lay before me.\n" +
                            "Its lifeless gaze piercing me to the core.\n" +
                            "A mask of terror etched onto his face.\n" +
                            "\n" +
                            "Every one of us had ended up on the Flying Dutchman.", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "The merciless creature, the one who had posed the question of me fate, stood facing away from me.\n" +
                            "\n" +
                            "Could a man ever outwit the devil himself?\n" +
                            "\n" +
                            "For, in one thing, he spoke true – the end of every man's journey be a solitary final path.\n" +
                            "\n" +
                            "Yet, he had offered a choice.\n" +
                            "\n" +
                            "And I resolved in me heart.\n" +
                            "\n" +
                            "\"Very well, I'll choose me path.\"", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "I summoned what fragments of will remained within me, clenched me fist, and straightened me spine.\n" +
                            "\n" +
                            "With conviction, I declared,\n" +
                            "\"I choose a game.\"", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "\"What?\" came the puzzled response from the black-clad specter, who turned his head quizzically.", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "\"I choose a game,\" I repeated, striving to sound as confident and composed as possible,\n" +
                            "even as me voice quivered slightly.\n" +
                            "\n" +
                            "\"Me stake be none other than me life.\n" +
                            "Should I emerge victorious, you shall release me from the cursed grip of the Flying Dutchman,\n" +
                            "and I'll continue me existence in this mortal realm.\n" +
                            "\n" +
                            "But should the winds of fate favor you,\n" +
                            "then me life be yours to do with as you see fit.\"", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "A moment of eerie silence followed, filled only by the howling winds and the relentless downpour.", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "Suddenly, the creature burst into malevolent laughter.\n" +
                            "He sharply turned to face me,\n" +
                            "and his tentacles, once still, now writhed with eerie anticipation.\n" +
                            "\"And what manner of game do ye propose?\"", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "\"Any game that this forsaken vessel allows,\" I replied, spreading me arms wide.\n" +
                            "\n" +
                            "In the periphery of me vision, I noticed the other spectral souls,\n" +
                            "who had hitherto fixed their hollow gazes solely upon me,\n" +
                            "divert their eyes toward the sea-devil himself.", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "With a palpable air of excitement, the ghastly monster declared,\n" +
                            "\"Let's engage in the Dice of Doom!\"", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "\"Pray, what be the rules?\" I inquired.\n" +
                            "Me heart racing with anticipation.", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "\"We be tossin' five dice each,\" said the creature, baring a hand with a sickly green hue as he turned toward me.\n" +
                            "\"Whoever rolls the higher sum wins the round.\n" +
                            "\n" +
                            "Since I've chosen the game, I'll grant ye the honor of decidin' how many rounds we'll play.\"", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "I gripped his dreadful hand with determination, replying,\n" +
                            "\"So be it.\"", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "His hand felt cold and damp, as if it were coated in some eerie slime from the depths.\n" +
                            "Yet, the strength in his grip nearly crushed my hand.\n" +
                            "\n" +
                            "After releasing me, he gloved his hand once more,\n" +
                            "turned, and bellowed with a commanding voice tinged with relentless anticipation,\n" +
                            "\"Fetch us the dice!\"\n" +
                            "\n" +
                            "As soon as the words left his сoncealed by the tentacles lips, two apparitions emerged from the horde,\n" +
                            "each carrying a wooden tray loaded with five dice.\n" +
                            "\n" +
                            "The ghostly creature took the dice, locking his eyes with mine, and declared,\n" +
                            "\"Let the game commence.\"", 10);
                        Console.ReadKey();

                        PrintWithDelay("\n\n" +
                            "I held five dice in me hand, locking gazes with the sea-devil.\n" +
                            "\n" +
                            "The blood from the severed head of the captain had flowed down, staining me clothing.\n" +
                            "A constant reminder of the man I had sought to send to Davy Jones' locker.", 10);
                        Console.ReadKey();

                        // This final introductory line is followed by a color reset and then a key
                        // wait. The key echoed by that ReadKey appears in the default color, while
                        // earlier waits echo in green.
                        PrintWithDelay("\n\n" +
                            "\"Let the game commence.\"", 10);

                        Console.ResetColor();

                        // The player must press a key before the round-count prompt appears. This
                        // is the last pause before the game begins.
                        Console.ReadKey();

                        // Each pass plays one full game from the round-count prompt to the result
                        // ending. Because every result case clears continueStory, a second pass
                        // never starts, and the story text above is not replayed within the same
                        // menu choice.
                        while (continueStory)
                        {
                            // Zero only satisfies definite assignment; TryParse overwrites it with
                            // the parsed value.
                            int n = 0;

                            // Repeats the round-count prompt until a valid positive integer is
                            // entered. Only the break inside the if statement leaves this loop.
                            while (true)
                            {
                                Console.ForegroundColor = ConsoleColor.Green;

                                PrintWithDelay("\nState yer reckonin', how many rounds be ye willin' to engage in?", 10);

                                Console.ResetColor();

                                // TryParse rejects non-numeric text, blank lines and values
                                // outside the int range, such as 3000000000. The n > 0 check then
                                // rejects 0 and negative numbers. As a result, the round loop
                                // below always runs at least once.
                                if (int.TryParse(Console.ReadLine(), out n) && n > 0)
                                {
                                    break;
                                }

                                // Reached only when the reply was rejected. After the message, the
                                // while loop prints the prompt again.
                                Console.ForegroundColor = ConsoleColor.Green;

                                PrintWithDelay("\nMethinks ye've not decalred a proper positive number, mortal.", 10);

                                Console.ResetColor();
                            }

                            // Clears both scores after a valid count has been read, so the game
                            // starts from 0 to 0.
                            playerScore = 0;
                            davyJonesScore = 0;

                            // Rounds are numbered from 1 to n inclusive, matching the number shown
                            // in the prompt. For example, n = 3 runs rounds 1, 2 and 3, with no
                            // early stop even when one side can no longer be caught.
                            for (int i = 1; i <= n; i++)
                            {
                                Console.ForegroundColor = ConsoleColor.Green;

                                PrintWithDelay($"\nAvast ye! Roll the dice for Round {i}, ye scallywag!", 10);

                                Console.ResetColor();

                                // Story rounds advance on Enter through ReadLine, and anything
                                // typed on that line is discarded. Quick play uses ReadKey here
                                // instead.
                                Console.ReadLine();

                                // Draws two consecutive five-die totals from the shared generator,
                                // the player's first. Swapping these two lines would change which
                                // side receives which values from the same seed.
                                int playerDice = RollDice(rnd);
                                int rivalDice = RollDice(rnd);

                                Console.ForegroundColor = ConsoleColor.Green;

                                // Shows both raw totals before the outcome, so the player can
                                // check the comparison that follows.
                                PrintWithDelay($"\nYou've cast the dice: {playerDice}\nDavy Jones rolled: {rivalDice}", 10);

                                Console.ResetColor();

                                // Each round has exactly one of three outcomes: equal totals award
                                // nothing, and otherwise the higher total gains one point. For
                                // example, 17 against 17 is a tie, while 21 against 14 gives the
                                // player a point.
                                if (playerDice == rivalDice)
                                {
                                    Console.ForegroundColor = ConsoleColor.Green;

                                    PrintWithDelay($"\nIt be a tie, mortal.\n", 10);

                                    Console.ResetColor();
                                }
                                else if (playerDice > rivalDice)
                                {
                                    // Reached only when the player's total is strictly higher,
                                    // such as 22 against 15.
                                    playerScore++;

                                    Console.ForegroundColor = ConsoleColor.Green;

                                    PrintWithDelay($"\nYe be the victor of this round, ye scallywag!\n", 10);

                                    Console.ResetColor();
                                }
                                else
                                {
                                    // The rival's point, reached when the player's total is
                                    // strictly lower, such as 12 against 19.
                                    davyJonesScore++;

                                    Console.ForegroundColor = ConsoleColor.Green;

                                    PrintWithDelay($"\nArrr, mortal! Jones be takin' the round!\n", 10);

                                    Console.ResetColor();
                                }

                                Console.ForegroundColor = ConsoleColor.Green;

                                // Prints the running tally after every round, ties included, so
                                // the unchanged score after a tie is shown too.
                                PrintWithDelay($"Your Score: {playerScore}\nDavy Jones Score: {davyJonesScore}", 10);

                                Console.ResetColor();
                            }

                            // Reached once all n rounds are complete. The final scores printed
                            // next are the same values compared below.
                            Console.ForegroundColor = ConsoleColor.Green;

                            PrintWithDelay($"\nYe played all the rounds, mortal.\n", 10);

                            Console.ResetColor();

                            Console.ForegroundColor = ConsoleColor.Green;

                            PrintWithDelay($"Your final Score: {playerScore}\nDavy Jones final Score: {davyJonesScore}", 10);

                            Console.ResetColor();

                            // CompareTo on int returns a positive, zero or negative value
                            // depending on the order of the two scores, and only its sign matters
                            // below. Scores of 2 and 1 give a positive value and the win ending. A
                            // game where every round tied ends at 0 to 0 and reaches the draw
                            // ending.
                            int compare = playerScore.CompareTo(davyJonesScore);

                            // Relational patterns select on the sign of the comparison. The
                            // default case therefore covers exactly the equal-score result.
                            switch (compare)
                            {
                                // Win ending: the player won more rounds than the rival. Ties do
                                // not count toward either side.
                                case > 0:

                                    Console.ForegroundColor = ConsoleColor.Green;

                                    PrintWithDelay($"\nWell done.\nYe be the victor of the game!\n", 10);
                                    // Inside each ending, passages wait for a key between them
                                    // while the color stays green. The color is reset only after
                                    // the last passage.
                                    Console.ReadKey();

                                    PrintWithDelay($"\n\"Seems today that port wench - Lady Fortuna - be smilin' upon ye,\" chuckled the sea devil.\n\n" +
                                        "\"Always keep this moment in yer thoughts. Ye've been blessed more than other lost souls.\nBut mark me words, Fortuna be as fickle as the sea herself.\n\n" +
                                        "Today she aids ye in reachin' yer desired destination,\nbut tomorrow, she might drag ye down back to the abyss.\n\n" +
                                        "Where I'll be waitin'.\n\nWe'll meet again, sea wanderer.", 10);
                                    Console.ReadKey();

                                    PrintWithDelay($"\n\nBefore I could utter a word, the dead seized me hands and cast me overboard.\n\n" +
                                        "I barely had time to scream.\n\nAs my head grazed the water's surface, I lost me consciousness.", 10);
                                    Console.ReadKey();

                                    PrintWithDelay($"\n\nIt seemed I'd been out for but a moment.\n\n" +
                                        "But as I came to, I felt the warmth of the sand beneath me.\nThe sun gently kissed me skin, and a soft breeze tousled me hair.\n\n" +
                                        "All I could hear were the cries of seagulls and the sound of the tide rolling in.\n\n" +
                                        "When I finally opened me eyes, I beheld lush green jungles stretching as far as the eye could see, me heart quickened.\n\n" +
                                        "Gathering me strength and rising to me feet, I surveyed the surroundings.", 10);
                                    Console.ReadKey();

                                    PrintWithDelay($"\n\nThe sky bore not a single cloud, and the sun blazed so bright I had to squint, shielding me eyes with me hand to make out what lay 'round me.\n\n" +
                                        "Turns out, I'd washed up on an unknown paradise beach.", 10);
                                    Console.ReadKey();

                                    PrintWithDelay($"\n\nLuck was with me today.", 10);
                                    Console.ReadKey();

                                    PrintWithDelay($"\n\nYet I remember.", 10);
                                    Console.ReadKey();

                                    PrintWithDelay($"\n\n\"I remember.\"", 10);
                                    Console.ReadKey();

                                    // The reset comes after the final key wait, so every passage
                                    // of the ending, including the last echoed key, stays green.
                                    Console.ResetColor();

                                    // Clearing the flag ends the story loop when control reaches
                                    // its condition. The break that follows only leaves the
                                    // switch.
                                    continueStory = false;

                                    // Leaves the switch. Because continueStory is now false, the
                                    // story loop exits and the main menu is shown again.
                                    break;

                                // Loss ending: the rival won more rounds. Control returns to the
                                // menu rather than ending the program, so a new game can be
                                // started from there.
                                case < 0:

                                    Console.ForegroundColor = ConsoleColor.Green;

                                    PrintWithDelay($"\nYe gave it a fair shot.\n" + $"But me emerges as the game's champion, mortal.\n", 10);
                                    Console.ReadKey();

                                    PrintWithDelay($"\n\n\"Seems today that port wench - Lady Fortuna - has turned her back on ye,\" chuckled the sea devil.\n\n" +
                                    "\"Ye chose yer path. And then again. And again,\" the monster drawled as he closed in on me.", 10);
                                    Console.ReadKey();

                                    PrintWithDelay($"\n\nAs he drew nearer to me, the thumping of me own heart grew louder.\n" +
                                    $"Breathing became increasingly laborious, it did.", 10);
                                    Console.ReadKey();

                                    PrintWithDelay($"\n\n\"Yer choices have led ye here.\" the creature uttered, halting a step away from me.\n\n" +
                                    "His white eyes seemed to bore right into me very heart. I swear, I could feel me soul departin' from me.\n" +
                                    "Me heart beat louder and the pain in me chest only grew stronger.", 10);
                                    Console.ReadKey();

                                    PrintWithDelay($"\n\nWith a swift motion of his hand, the sea devil drew his cutlass and drove it into me chest.\n" +
                                    "I couldn't scream, nor utter a word, only released me final breath.\n\n" +
                                    "The clamor and agony abruptly ceased.", 10);
                                    Console.ReadKey();

                                    PrintWithDelay($"\n\n\"Welcome aboard, ye scallywag.\"", 10);
                                    Console.ReadKey();

                                    // Resets the color after the final key wait of the loss
                                    // ending, matching the win ending's ordering.
                                    Console.ResetColor();

                                    // Ends the story loop in the same way as the win case.
                                    continueStory = false;

                                    break;
                                // Draw ending: both scores are equal. That includes games where
                                // every round tied, and games where each side won the same number
                                // of rounds, such as 2 to 2 over five rounds with one tie.
                                default:

                                    Console.ForegroundColor = ConsoleColor.Green;

                                    PrintWithDelay($"\nTis a draw we have, mortal!\nYe proved to be a worthy adversary!\n", 10);
                                    Console.ReadKey();

                                    PrintWithDelay($"\n\n\"Seems today that port wench - Lady Fortuna - has decided to play her own game with us,\" chuckled the sea devil.", 10);
                                    Console.ReadKey();

                                    PrintWithDelay($"\"Ye chose yer path. And then again. And again...\" the monster drawled as he closed in on me.", 10);
                                    Console.ReadKey();

                                    PrintWithDelay($"\n\n\"...as have I.\"", 10);
                                    Console.ReadKey();

                                    PrintWithDelay($"\n\nThe creature halted a step from me. His white eyes seemed to be peering through me.", 10);
                                    Console.ReadKey();

                                    PrintWithDelay($"\n\n\"Each soul aboard this vessel has made countless decisions in countless moments of existence within and beyond this world.\n\nAnd now, here we are\".", 10);
                                    Console.ReadKey();

                                    PrintWithDelay($"\n\nThe voice of the sea devil grew fainter.\nHe seemed to enter a trance, slowly turning away from me.", 10);
                                    Console.ReadKey();

                                    PrintWithDelay($"\n\n\"The outcome of choices, some within our grasp and some beyond.\n\nAnd what be left for us to do?\n\n" +
                                        "We can neither win nor lose.\nOnly sail the waves of time, in futile hope that Fortuna might steer us to our desired haven.\"", 10);
                                    Console.ReadKey();

                                    PrintWithDelay($"\n\n\"But what be our course if it ne'er appears on the horizon?\"", 10);
                                    Console.ReadKey();

                                    PrintWithDelay($"\n\nThe monster turned its head toward me.", 10);
                                    Console.ReadKey();

                                    PrintWithDelay($"\n\n\"Sail on.\"", 10);
                                    Console.ReadKey();

                                    PrintWithDelay($"\n\nThe dead 'uns around grabbed me tightly.\nMe former crewmate tied an anchor to me.", 10);
                                    Console.ReadKey();

                                    PrintWithDelay($"\n\nI chuckled heartily.", 10);
                                    Console.ReadKey();

                                    PrintWithDelay($"\n\nThe sea devil drew near to me once more.", 10);
                                    Console.ReadKey();

                                    PrintWithDelay($"\n\nI couldn't let out a cry.\nCouldn't utter a word.\n\nNor did I wish to.\n\nOnly could I laugh.", 10);
                                    Console.ReadKey();

                                    PrintWithDelay($"\n\n\"We'll meet again, mortal.\"\n\n" +
                                    "The monster uttered and pushed me overboard.\n\nAs my head grazed the water's surface, I lost me consciousness.", 10);
                                    Console.ReadKey();

                                    Console.ResetColor();

                                    // The draw ending also ends the story loop, so all three
                                    // outcomes lead back to the main menu.
                                    continueStory = false;

                                    break;
                            }
                        }

                }
                else if (choice == "PLAY")
                {
                    // Quick-play scores, kept separate from story mode's. The name aiScore holds
                    // the partner's points.
                    int playerScore = 0;
                    int aiScore = 0;
                    // Remains true as long as the player answers Y to the play-again question at
                    // the end of each game.
                    bool repeatGame = true;
                    // Each pass is one full game: the round count, the rounds, the result, and
                    // then the play-again question.
                    while (repeatGame)
                    {

                        int n = 0;

                        // Uses the same validation as story mode, with its own rejection message.
                        // The prompt repeats until a positive integer within the int range is
                        // entered.
                        while (true)
                        {
                            Console.ForegroundColor = ConsoleColor.Green;

                            PrintWithDelay("\nState yer reckonin', how many rounds be ye willin' to engage in?", 10);

                            Console.ResetColor();

                            // TryParse failing or a count of zero or less keeps the loop going. A
                            // valid count breaks out with n set.
                            if (int.TryParse(Console.ReadLine(), out n) && n > 0)
                            {
                                break;
                            }

                            Console.ForegroundColor = ConsoleColor.Green;

                            PrintWithDelay("\nMethinks ye've not declared a proper positive number, matey.", 10);

                            Console.ResetColor();
                        }

                        // Reset for every game, so a replayed game starts from 0 to 0 and earlier
                        // results are not carried over.
                        playerScore = 0;
                        aiScore = 0;

                        // Runs exactly n rounds, numbered from 1, just as in story mode.
                        for (int i = 1; i <= n; i++)
                        {
                            Console.ForegroundColor = ConsoleColor.Green;

                            PrintWithDelay($"\nAye, give them dice a hearty roll for Round {i}, matey!", 10);

                            Console.ResetColor();

                            // Any single key starts the roll here, unlike story rounds, which wait
                            // for Enter. The key is echoed before the result line.
                            Console.ReadKey();

                            // Uses the same shared generator as story mode. For example, dice of
                            // 4, 6, 2, 3 and 5 total 20, and against a partner's 13 the player
                            // gets the point.
                            int playerDice = RollDice(rnd);
                            int rivalDice = RollDice(rnd);

                            Console.ForegroundColor = ConsoleColor.Green;

                            PrintWithDelay($"\nYou've cast the dice: {playerDice}\nPartner rolled: {rivalDice}", 10);

                            Console.ResetColor();

                            // Same three-way rule as story mode: equal totals score nothing, and
                            // otherwise the strictly higher total gains one point.
                            if (playerDice == rivalDice)
                            {
                                Console.ForegroundColor = ConsoleColor.Green;

                                PrintWithDelay($"\nIt be a tie, matey.\n", 10);

                                Console.ResetColor();
                            }
                            else if (playerDice > rivalDice)
                            {
                                // Player point, reached only when the player's total is strictly
                                // higher.
                                playerScore++;

                                Console.ForegroundColor = ConsoleColor.Green;

                                PrintWithDelay($"\nYe be the victor of this round, ye scallywag!\n", 10);

                                Console.ResetColor();
                            }
                            else
                            {
                                // Partner point, reached when the player's total is strictly
                                // lower.
                                aiScore++;

                                Console.ForegroundColor = ConsoleColor.Green;

                                PrintWithDelay($"\nArrr, me heartie! Partner be takin' the round!\n", 10);

                                Console.ResetColor();
                            }

                            Console.ForegroundColor = ConsoleColor.Green;

                            // Prints the running tally after each round, whatever its outcome.
                            PrintWithDelay($"Your Score: {playerScore}\nPartner Score: {aiScore}", 10);

                            Console.ResetColor();

                        }

                        // Reached after the last of the n rounds; the scores printed next are
                        // final.
                        Console.ForegroundColor = ConsoleColor.Green;

                        PrintWithDelay($"\nYe played all the rounds, matey.\n", 10);

                        Console.ResetColor();

                        Console.ForegroundColor = ConsoleColor.Green;

                        PrintWithDelay($"Your final Score: {playerScore}\nPartner final Score: {aiScore}", 10);

                        Console.ResetColor();

                        // The same sign-based comparison as in story mode. For example, 1 against
                        // 3 gives a negative value and the partner-wins case.
                        int compare = playerScore.CompareTo(aiScore);

                        // Unlike story mode, each case here prints one message and changes nothing
                        // else, so the play-again question always follows whatever the result.
                        switch (compare)
                        {
                            // The player won more rounds than the partner.
                            case > 0:
                                Console.ForegroundColor = ConsoleColor.Green;

                                PrintWithDelay($"\nArrr, well done!\nYe be the victor of the game!", 10);

                                Console.ResetColor();

                                break;
                            // The partner won more rounds.
                            case < 0:

                                Console.ForegroundColor = ConsoleColor.Green;

                                PrintWithDelay($"\nYe gave it a fair shot.\n" +
                                    $"But partner emerges as the game's champion!\n", 10);

                                Console.ResetColor();

                                break;
                            // Equal scores, including a game where every round tied.
                            default:
                                Console.ForegroundColor = ConsoleColor.Green;

                                PrintWithDelay($"\nTis a draw we have, matey!\nYe proved to be a worthy adversary!\n", 10);

                                Console.ResetColor();

                                break;
                        }


                        Console.ForegroundColor = ConsoleColor.Green;
                        // Asked after every quick-play game, regardless of its result.
                        PrintWithDelay("Be ye up for another play, me heartie? (Y/N): ", 10);
                        Console.ResetColor();
                        // Keeps the raw reply; it is uppercased on the next line before being
                        // compared.
                        answer = Console.ReadLine();
                        // Uppercasing makes "y" and "Y" equivalent. No Trim is applied, so replies
                        // such as " y" or "yes" do not equal "Y" and end quick play.
                        answer = answer.ToUpper();
                        

                        // Any reply other than Y, including an empty line, ends the repeat loop
                        // after the farewell. Control then goes back to the main menu, not out of
                        // the program.
                        if (answer != "Y")
                        {
                            // Clearing the flag stops the loop once this pass finishes printing
                            // the farewell.
                            repeatGame = false;

                            Console.ForegroundColor = ConsoleColor.Green;

                            PrintWithDelay("\nYe gave me a fine game, matey.\n\nTill we cross paths again!", 10);

                            Console.ResetColor();
                        }
                    }
                }
                else
                {
                    // An unrecognized word leaves all state unchanged, and the menu loop prints
                    // the full menu again.
                    Console.ForegroundColor = ConsoleColor.Green;
                    PrintWithDelay("\nYer choice be a foggy mystery to me, matey.", 10);
                    Console.ResetColor();
                }
            }
        }

        /// <summary>
        /// Writes the text one character at a time, sleeping after each, and then ends the line.
        /// The total time is therefore roughly the text length multiplied by the delay: a
        /// 50-character message at 10 ms takes at least half a second. An empty string prints only
        /// the line break, with no delay.
        /// </summary>
        static void PrintWithDelay(string text, int delayMilliseconds)
        {
            // Iterates over chars, so each embedded newline or carriage return also gets its own
            // pause.
            foreach (char letter in text)
            {
                Console.Write(letter);
                // Blocks the program's only thread, so nothing else happens while text is
                // printing. Keys pressed in the meantime stay buffered and are consumed by the
                // next ReadKey or ReadLine.
                System.Threading.Thread.Sleep(delayMilliseconds);
            }
            // Adds a line break after every message. Callers that end a string with "\n" therefore
            // get a blank line after it.
            Console.WriteLine();
        }

        /// <summary>
        /// Returns a single round total for one side: the sum of five six-sided dice. Both sides
        /// call this with the same Random instance, so the two values in a round come from one
        /// sequence rather than two independently seeded generators.
        /// </summary>
        static int RollDice(Random random)
        {
            // Each die is drawn from 1 to 6 inclusive, because the upper bound of Random.Next is
            // exclusive. The sum ranges from 5 to 30, and middle totals such as 18 turn up far
            // more often than 5 or 30.
            int total = 0;
            for (int die = 0; die < 5; die++)
            {
                total += random.Next(1, 7);
            }
            // For example, dice of 3, 6, 1, 4 and 2 add up to 16, which is the value compared
            // against the other side's total for the round.
            return total;
        }
    }
}
