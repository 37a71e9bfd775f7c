/*
 * Drives the built game through GameTerminal as a player would and checks its menu, the quick game
 * and the story campaign against the exact text it prints. Each Expect continues after the
 * previous match, so a test's expectations must follow the order in which the game prints.
 * Rounds.Play is shared by both game modes: it parses each round's output and recomputes the
 * scores from the printed rolls. One test calls the private RollDice directly by reflection with a
 * seeded Random.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

namespace davy_jones_dice_of_doom.Tests
{
    /// <summary>One test a job of the menu, each through the built game in a terminal.</summary>
    public class MenuTests
    {
        /// <summary>
        /// Newlines are plain \n because GameTerminal.Text strips carriage returns and escape
        /// sequences. StoryTests reuses this constant.
        /// </summary>
        internal const string Menu = "Please, enter:\n'Play' to set sail for a quick adventure\n'Story' to embark on a grand campaign\n" +
            "'Rules' to decipher the code of the game\n'Exit' to abandon ship and return to the landlubber's world\n\n";

        internal const string AskRounds = "State yer reckonin', how many rounds be ye willin' to engage in?\n";

        /// <summary>
        /// The three-minute limit covers the whole test. Matching the first menu here moves the
        /// cursor, so later Expects see only newer output.
        /// </summary>
        static GameTerminal StartAtMenu()
        {
            var game = new GameTerminal(TimeSpan.FromMinutes(3));
            game.Expect(Menu);
            return game;
        }

        [Fact]
        public void StartSetsTitleWelcomesAndExitEndsTheProgram()
        {
            using var game = StartAtMenu();
            // Text holds everything printed from the start, so the welcome can still be checked
            // after Expect has read past it.
            Assert.Contains("Welcome aboard, mortal.\nBe ye willin' to roll the dice with a sea devil?\n\n" + Menu, game.Text);
            // Raw is needed because Text removes these xterm escape sequences.
            Assert.Contains("\x1b]0;Davy Jones's Dice of Doom\x07", game.Raw);
            Assert.Contains("\x1b[9;1t", game.Raw);

            // After "exit" the game prints a farewell and waits for one more line before it exits
            // with code 0.
            game.Line("exit");
            game.Expect("A peculiar game, it be.\n\nCare for a round o' stones, blades, paper, lizards, and wiseman, me heartie?\n");
            game.Line("");
            Assert.Equal(0, game.ExitCode());
        }

        [Fact]
        public void RulesIgnoreCaseAndSpacesThenTheMenuReturns()
        {
            const string Bar = "==========================================================";
            using var game = StartAtMenu();
            // Mixed case with leading and trailing spaces must still select the rules.
            game.Line("  rUlEs ");
            game.Expect(Bar + "\n\n1. Both sides be tossin' five dice each.\n2. Whoever rolls the higher sum wins the round.\n" +
                "3. Whoever wins the most rounds claims the game.\n4. ???\n5. Profit\n\n" + Bar + "\n\n" + Menu);
        }

        [Fact]
        public void UnknownChoiceIsAnsweredThenTheMenuReturns()
        {
            using var game = StartAtMenu();
            game.Line("dance");
            game.Expect("Yer choice be a foggy mystery to me, matey.\n\n" + Menu);
        }

        [Fact]
        public void PlayRefusesBadRoundCountsScoresRoundsAndReplays()
        {
            using var game = StartAtMenu();
            game.Line("play");
            // Zero and a non-number are both refused, and the question is asked again each time.
            // The first pass matches the question printed after "play".
            foreach (string refused in new[] { "0", "abc" })
            {
                game.Expect(AskRounds);
                game.Line(refused);
                game.Expect("Methinks ye've not declared a proper positive number, matey.\n");
            }
            game.Expect(AskRounds);
            game.Line("2");
            // After a match, "y" leads back to the round question, while "n" prints a farewell and
            // returns to the menu.
            PlayMatch(game, 2);
            game.Line("y");
            game.Expect(AskRounds);
            game.Line("1");
            PlayMatch(game, 1);
            game.Line("n");
            game.Expect("Ye gave me a fine game, matey.\n\nTill we cross paths again!\n\n" + Menu);
        }

        [Fact]
        public void RoundTotalsAreSumsOfFiveDice()
        {
            // RollDice is a private static method of Program that takes a Random. If it is
            // renamed, GetMethod returns null and Invoke throws.
            var rollDice = Type.GetType("davy_jones_dice_of_doom.Program, davy_jones_dice_of_doom")
                .GetMethod("RollDice", BindingFlags.NonPublic | BindingFlags.Static);
            // The fixed seed makes the totals the same on every run with the same Random
            // implementation.
            var random = new Random(7);
            int[] totals = new int[6000];
            for (int i = 0; i < totals.Length; i++)
                totals[i] = (int)rollDice.Invoke(null, new object[] { random });
            Assert.All(totals, total => Assert.InRange(total, 5, 30));
            // Five dice give a total of 7 or less, or of 28 or more, about once in 185 rolls.
            Assert.InRange(totals.Count(total => total <= 7 || total >= 28), 1, 100);
        }

        static void PlayMatch(GameTerminal game, int rounds)
        {
            // In the quick game "k" rolls the dice; the story uses Enter instead.
            var (you, partner) = Rounds.Play(game, rounds, "Aye, give them dice a hearty roll for Round {0}, matey!\n", "k", "Partner",
                "It be a tie, matey.", "Ye be the victor of this round, ye scallywag!", "Arrr, me heartie! Partner be takin' the round!");
            string verdict = you > partner ? "Arrr, well done!\nYe be the victor of the game!"
                : you < partner ? "Ye gave it a fair shot.\nBut partner emerges as the game's champion!"
                : "Tis a draw we have, matey!\nYe proved to be a worthy adversary!";
            // The verdict follows from the scores Play computed. For example, 1 to 0 expects the
            // victor lines, and 1 to 1 expects the draw.
            game.Expect($"Ye played all the rounds, matey.\n\nYour final Score: {you}\nPartner final Score: {partner}\n\n{verdict}\n");
            game.Expect("Be ye up for another play, me heartie? (Y/N): \n");
        }
    }

    /// <summary>The story campaign, in a class of its own so that it runs beside the quicker tests.</summary>
    public class StoryTests
    {
        [Fact]
        public void StoryPlaysTheEndingThatTheFinalScoresCallFor()
        {
            // The story prints long, paced text, hence the twenty-minute limit. PressKeysUntil
            // types "k" at each pause until the round question shows.
            using var game = new GameTerminal(TimeSpan.FromMinutes(20));
            game.Expect(MenuTests.Menu);
            game.Line("story");
            game.PressKeysUntil(MenuTests.AskRounds);
            game.Line("0");
            // Story wording ends in "mortal" where the quick game says "matey".
            game.Expect("a proper positive number, mortal.\n");
            game.Expect(MenuTests.AskRounds);
            game.Line("2");
            var (you, jones) = Rounds.Play(game, 2, "Avast ye! Roll the dice for Round {0}, ye scallywag!\n", "\r", "Davy Jones",
                "It be a tie, mortal.", "Ye be the victor of this round, ye scallywag!", "Arrr, mortal! Jones be takin' the round!");
            game.Expect($"Ye played all the rounds, mortal.\n\nYour final Score: {you}\nDavy Jones final Score: {jones}\n");

            // This holds everything after the score lines up to and including the menu that
            // follows the ending.
            string ending = game.PressKeysUntil(MenuTests.Menu);
            var endings = new[]
            {
                (plays: you > jones, verdict: "\nWell done.\nYe be the victor of the game!\n", closing: "\"I remember.\""),
                (plays: you < jones, verdict: "\nYe gave it a fair shot.\nBut me emerges as the game's champion, mortal.\n", closing: "\"Welcome aboard, ye scallywag.\""),
                (plays: you == jones, verdict: "\nTis a draw we have, mortal!\nYe proved to be a worthy adversary!\n", closing: "The monster uttered and pushed me overboard."),
            };
            // Exactly one condition is true. For example, at 2 to 0 the first ending's verdict and
            // closing must appear, and neither of the others may.
            foreach (var (plays, verdict, closing) in endings)
                Assert.True(plays == ending.StartsWith(verdict) && plays == ending.Contains(closing),
                    $"Final scores {you} to {jones}, yet the ending was:\n{ending}");
        }
    }

    static class Rounds
    {
        /// <summary>
        /// Plays the rounds, checks that each roll is 5..30 and that each round's verdict and
        /// scores follow from the rolls, and returns the final scores.
        /// </summary>
        public static (int you, int rival) Play(GameTerminal game, int rounds, string prompt, string key, string rival, string tie, string won, string lost)
        {
            // The rival's name is placed into the pattern as written. Group 3 captures the round's
            // verdict line, and groups 4 and 5 capture the running scores.
            var round = new Regex($@"You've cast the dice: (\d+)\n{rival} rolled: (\d+)\n\n(.*)\n\nYour Score: (\d+)\n{rival} Score: (\d+)\n");
            int you = 0, them = 0;
            for (int i = 1; i <= rounds; i++)
            {
                game.Expect(string.Format(prompt, i));
                game.Type(key);
                Match shown = game.Expect(round);
                int yourRoll = int.Parse(shown.Groups[1].Value), theirRoll = int.Parse(shown.Groups[2].Value);
                Assert.InRange(yourRoll, 5, 30);
                Assert.InRange(theirRoll, 5, 30);
                // A tie adds to neither score. For example, rolls of 18 and 12 give 1 to 0, and a
                // following 15 against 15 leaves it at 1 to 0, which the printed scores must
                // match.
                if (yourRoll > theirRoll) you++;
                if (yourRoll < theirRoll) them++;
                Assert.Equal(yourRoll == theirRoll ? tie : yourRoll > theirRoll ? won : lost, shown.Groups[3].Value);
                Assert.Equal((you, them), (int.Parse(shown.Groups[4].Value), int.Parse(shown.Groups[5].Value)));
            }
            return (you, them);
        }
    }
}
