/*
 * Xunit facts drive the game the way a player would, through Do's text commands and the Play
 * helpers, then check the printed screen lines and the values StageScript keeps. Settings are
 * stored with StageScript's setters before Roulette() so the scene picks them up when it is built,
 * and Host.Start restarts the game to show what survives a relaunch. CoinTotalSet adds its
 * argument to the total, so CoinTotalSet(x - CoinTotalGet()) sets the total to x. Seeds given to
 * UnityEngine.Random.InitState make a spin's outcome repeat, so a test can replay the same spin
 * and leave it at chosen frames.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : Play
{
	[Fact]
	public void FirstLaunchWritesTheStartingSaveAndTheNextReadsItBack()
	{
		Assert.StartsWith("Scene: title", Host.Screen());
		for (int round = 0; round < 2; round++)
		{
			// Round 0 checks the starting save of 100 coins. CoinTotalSet(50) raises it to 150,
			// and round 1 reads 150 back after a restart before adding 0.
			Assert.Equal(100 + round * 50, StageScript.CoinTotalGet());
			Assert.Equal(2, StageScript.BackStatusGet(11));
			Assert.Equal(1, StageScript.BackStatusGet(12));
			Assert.Equal(0, StageScript.BackStatusGet(13));
			Assert.Equal(1, StageScript.BackStatusGet(61));
			Assert.Equal(2, StageScript.WakuStatusGet(11));
			Assert.Equal(1, StageScript.WakuStatusGet(12));
			Assert.Equal(1, StageScript.WakuStatusGet(81));
			Assert.Equal(2, StageScript.HaneStatusGet(11));
			Assert.Equal(1, StageScript.HaneStatusGet(81));
			Assert.Equal(0, StageScript.HaneStatusGet(82));
			Assert.Equal(new[] { 2, 1, 0, 0, 1, 2 }, new[] { 1, 2, 3, 20, 21, 22 }.Select(StageScript.BannStatusGet));
			Assert.Equal(11, StageScript.BackSelectGet());
			Assert.Equal(1, StageScript.BannSelectGet());
			StageScript.CoinTotalSet(50 - round * 50);
			Host.Start();
		}
	}

	[Fact]
	public void TitleIgnoresTapsDuringTheSplash()
	{
		// At 1.9 s, which is 114 frames, the tap is ignored; after 0.1 s more, 120 frames in all,
		// the tap leaves the title.
		Do("wait 1.9");
		Assert.StartsWith("Scene: title", Do("tap Screen"));
		Do("wait 0.1");
		Assert.StartsWith("Scene: roulette", Do("tap Screen"));
	}

	[Fact]
	public void PrivacyOpensThePrivacyPage()
	{
		Do("tap Privacy");
		Assert.True(Shows("URL: https://www.sample-studio.example/app/coinroulette/"));
	}
}

public class RouletteTests : Play
{
	[Fact]
	public void ShowsCoinsSpinsSelectionsAndTheSavedBet()
	{
		// The total starts at 100, so adding a million shows 1,000,100.
		StageScript.CoinTotalSet(1000000);
		StageScript.RltCount_Set(5);
		StageScript.BackSelectSet(12);
		StageScript.WakuSelectSet(13);
		StageScript.HaneSelectSet(14);
		StageScript.BannSelectSet(2);
		StageScript.BackCompSet(2);
		StageScript.BetCoinSet(1000000);
		Roulette();
		Assert.True(Shows("UserCoin: 1,000,100"));
		Assert.True(Shows("RltCount: 5"));
		Assert.True(Shows("Back: Stripes/Back/12"));
		Assert.True(Shows("Waku: Stripes/Waku/13"));
		Assert.True(Shows("Hane: Stripes/Hane/14"));
		Assert.True(Shows("Bann: Stripes/Bann/2"));
		Assert.True(Shows("BetCoin: 1,000,000"));
		Assert.True(Shows("Music: Audio/RltBGM 0.8 playing"));
		// Two finished background groups add two rates, and no third.
		Do("bet 7");
		// Index 7 is refused and the bet stays; index 5 is accepted and shows 100,000.
		Assert.True(Shows("BetCoin: 1,000,000"));
		Do("bet 5");
		Assert.True(Shows("BetCoin: 100,000"));
	}

	[Fact]
	public void ANewBetIsTakenAndResetsTheCombo()
	{
		Roulette();
		StageScript.ComboCountSet(3);
		// Choosing index 0 leaves the combo at 3, while index 2 sets a bet of 1000 and clears the
		// combo.
		Do("bet 0");
		Assert.Equal(3, StageScript.ComboCountGet());
		Do("bet 2");
		Assert.Equal(1000, StageScript.BetCoinGet());
		Assert.Equal(0, StageScript.ComboCountGet());
	}

	// What RouletteOK credits for a hit, from StageScript's figures; a red bonus text marks the big hit.
	static long Payout(int bet, float angle, int combo)
	{
		// A green channel of 0 in the Bonus text's colour is what marks the big hit here.
		bool big = Find("Bonus").GetComponent<Text>().color.g == 0;
		long getCoin = (long)bet * StageScript.BannDataGet(StageScript.BannSelectGet(), Sector(angle));
		float coinB = StageScript.WakuBonusGet() + StageScript.WakuCompGet();
		if (big)
		{
			coinB += StageScript.BackBonusGet() + StageScript.BackCompGet();
		}
		float comboB = StageScript.HaneBonusGet() + StageScript.HaneCompGet();
		// Bonuses are percents, and each cast truncates. For example, a bet of 500 on data 2 gives
		// 1000; with coinB 3 the pay is 1030, and at combo 2 with comboB 1 another 2*500*5*0.01 =
		// 50 makes 1080.
		long pay = getCoin + (long)(getCoin * (coinB / 100));
		return combo >= 2 ? pay + (long)(combo * (long)bet * 5 * (comboB / 100)) : pay;
	}

	[Fact]
	public void SpinsTakeTheBetAndPayHitsWithTheirBonuses()
	{
		// 900 plus the starting 100 is 1000, and index 1 is a bet of 500, so one Start leaves 500
		// and shows a loss of -500.
		StageScript.CoinTotalSet(900);
		Roulette();
		Do("bet 1");
		Do("tap Start");
		Assert.True(Shows("UserCoin: 500"));
		Assert.True(Shows("LossCoin: -500"));
		Assert.Equal(1, StageScript.RltCount_Get());
		// The Stop button is still hidden 1.4 s (84 frames) after Start and is shown by 1.5 s (90
		// frames).
		Do("wait 1.4");
		Assert.False(Button("Stop"));
		Do("wait 0.1");
		Assert.True(Button("Stop"));
		Settle();
		Assert.True(Button("Start"));
		// This sets the total to 499, one under the bet, so Start is refused: nothing is taken and
		// the spin count stays at 1.
		StageScript.CoinTotalSet(499 - StageScript.CoinTotalGet());
		Do("tap Start");
		Assert.Equal(499, StageScript.CoinTotalGet());
		Assert.Equal(1, StageScript.RltCount_Get());
		bool miss = false, comboPaid = false;
		// Each spin starts from exactly 500, the bet, so afterwards the total is just the payout,
		// or 0 on a miss. The loop ends once both a miss and a win on an existing combo have been
		// seen, with 30 spins at most.
		for (int spin = 0; spin < 30 && !(miss && comboPaid); spin++)
		{
			StageScript.CoinTotalSet(500 - StageScript.CoinTotalGet());
			int combo = StageScript.ComboCountGet();
			Spin();
			float angle = WheelAngle();
			Settle();
			bool win = StageScript.BannDataGet(1, Sector(angle)) > 0;
			// Payout is given combo + 1 because the win has already raised the combo before
			// paying.
			Assert.Equal(win ? combo + 1 : 0, StageScript.ComboCountGet());
			Assert.Equal(win ? Payout(500, angle, combo + 1) : 0, StageScript.CoinTotalGet());
			miss |= !win;
			comboPaid |= win && combo >= 1;
		}
		Assert.True(miss && comboPaid);
	}

	[Fact]
	public void StopStopsTheWheelSoonerThanTheAutomaticStop()
	{
		Roulette();
		// The same seed before both spins gives the same draws, so the tap on Stop is the only
		// difference; Spin's returned time is measured from the start time.
		UnityEngine.Random.InitState(7);
		float begin = PlayerLoop.time;
		float auto = Spin() - begin;
		Settle();
		StageScript.CoinTotalSet(100);
		UnityEngine.Random.InitState(7);
		begin = PlayerLoop.time;
		Assert.True(Spin(tapStop: true) - begin < auto);
		Assert.Equal(2, StageScript.RltCount_Get());
	}

	[Fact]
	public void FreeCoinsShowOnlyUnderAHundred()
	{
		Roulette();
		Assert.False(Button("Coin"));
		Assert.StartsWith("Coin is hidden", Do("tap Coin"));
		Assert.Equal(100, StageScript.CoinTotalGet());
		// 100 minus 1 is 99, below a hundred; the button shows after the next frame, and a tap
		// adds 100 for 199.
		StageScript.CoinTotalSet(-1);
		Do("wait 0.1");
		Assert.True(Button("Coin"));
		Do("tap Coin");
		Assert.Equal(199, StageScript.CoinTotalGet());
		Assert.False(Button("Coin"));
	}

	[Fact]
	public void LeavingGivesTheBetBackMidSpinKeepsALossAndCreditsTheWholeWin()
	{
		Roulette();
		Assert.StartsWith("Scene: menu", Do("tap Menu"));
		Host.Start();
		Roulette();
		Assert.StartsWith("Scene: ranking", Do("tap Rank"));
		Host.Start();
		Roulette();
		// Leaving for the collection mid-spin leaves the total at the starting 100, so the bet is
		// given back.
		Do("tap Start");
		Assert.StartsWith("Scene: collect", Do("tap Coll"));
		Assert.Equal(100, StageScript.CoinTotalGet());
		// Each seed's spin is played again from a fresh start, so it ends the same way.
		void Replay(int seed)
		{
			Host.Start();
			Roulette();
			// The total is reset to 100 and the combo to 0, so every replay of a seed starts
			// alike.
			StageScript.CoinTotalSet(100 - StageScript.CoinTotalGet());
			StageScript.ComboCountSet(0);
			UnityEngine.Random.InitState(seed);
			Spin();
		}
		bool miss = false, hit = false;
		for (int seed = 1; seed < 30 && !(miss && hit); seed++)
		{
			Replay(seed);
			if (StageScript.BannDataGet(1, Sector(WheelAngle())) == 0)
			{
				// Left while the loss is shown, the bet stays lost.
				Do("tap Menu");
				Assert.Equal(0, StageScript.CoinTotalGet());
				miss = true;
				continue;
			}
			// The banner shows 0.2 s (12 frames) after the stop and goes when the win is credited.
			int frames = 0;
			// 0.0167 s rounds to exactly one frame; counting stops at the first frame past the
			// twelfth on which the banner is gone.
			for (; frames < 13 || Find("GetEffect").activeSelf; frames++)
			{
				Do("wait 0.0167");
			}
			long pay = StageScript.CoinTotalGet();
			// Left during the banner, after it, or in the frame that credits the win, the win is paid once.
			foreach (string wait in new[] { "wait 0.3", "wait " + (frames - 2) / 60f, "wait " + (frames - 1) / 60f })
			{
				// Each exit replays the seed: 0.3 s is 18 frames, while frames-2 and frames-1 end
				// just before and on the crediting frame. The float text uses a dot because
				// Host.Start set the invariant culture.
				Replay(seed);
				Do(wait);
				Assert.StartsWith("Scene: menu", Do("tap Menu"));
				Assert.Equal(pay, StageScript.CoinTotalGet());
			}
			hit = true;
		}
		Assert.True(miss && hit);
	}
}

public class FlagTests : Play
{
	[Fact]
	public void GodFlagIsUsedUpAMissReturnsToFlag1AndAHitGoesToGod()
	{
		Roulette();
		bool hit = false, miss = false;
		for (int spin = 0; spin < 40 && !(hit && miss); spin++)
		{
			StageScript.CoinTotalSet(100 - StageScript.CoinTotalGet());
			// BannBuy(21) makes the god flag owned and selectable again each time; after the spin,
			// both its status and the selection show it used up.
			StageScript.BannBuy(21);
			StageScript.BannSelectSet(21);
			Spin();
			Assert.Equal(1, StageScript.BannStatusGet(21));
			Assert.Equal(1, StageScript.BannSelectGet());
			bool win = Sector(WheelAngle()) == StageScript.BANN_DATA.ADR1;
			// 2.1 s is 126 frames; a win has switched to the game scene by then, so the game is
			// restarted to keep spinning.
			Do("wait 2.1");
			if (win)
			{
				Assert.StartsWith("Scene: game", screen);
				Host.Start();
				Roulette();
			}
			else
			{
				Assert.True(Shows("Bann: Stripes/Bann/1"));
				Settle();
			}
			hit |= win;
			miss |= !win;
		}
		Assert.True(hit && miss);
	}

	[Fact]
	public void SpecialFlagCountsDownAndReturnsToFlag1AtZero()
	{
		// A special count of 2 allows two spins; each settled spin takes one off, and reaching
		// zero puts the selection back to flag 1.
		StageScript.BannSP_Set(2);
		StageScript.BannSelectSet(22);
		Roulette();
		Assert.True(Shows("Bann: Stripes/Bann/22"));
		Spin();
		Settle();
		Assert.Equal(1, StageScript.BannSP_Get());
		Assert.Equal(22, StageScript.BannSelectGet());
		Spin();
		Settle();
		Assert.Equal(0, StageScript.BannSP_Get());
		Assert.Equal(1, StageScript.BannSelectGet());
		Assert.True(Shows("Bann: Stripes/Bann/1"));
	}
}

public class GodGameTests : Play
{
	[Fact]
	public void GodLotteryGoesToTheGodGameWithoutTakingTheBet()
	{
		Roulette();
		// With GodSeed's seed, the tap on Start enters the god game; the total stays at 100 and no
		// spin is counted.
		UnityEngine.Random.InitState(GodSeed());
		Assert.StartsWith("Scene: game", Do("tap Start"));
		Assert.True(Shows("Sounds: Audio/Freeze"));
		Assert.Equal(100, StageScript.CoinTotalGet());
		Assert.Equal(0, StageScript.RltCount_Get());
	}

	[Fact]
	public void ClearingTheMiniGamePaysTheBetTimes2000()
	{
		StageScript.BackCompSet(3);
		// 100 plus (10,000,000 - 100) is exactly 10,000,000, the bet that index 7 gives here; with
		// three finished background groups this index is accepted, unlike the two-group case in
		// RouletteTests.
		StageScript.CoinTotalSet(10000000 - 100);
		Roulette();
		Do("bet 7");
		Assert.True(Shows("BetCoin: 10,000,000"));
		UnityEngine.Random.InitState(GodSeed());
		Do("tap Start");
		// No cards exist right after the switch; after 4.1 s, or 246 frames, they do.
		Assert.StartsWith("no card 3", Do("hover 3"));
		Do("wait 4.1");
		Do("hover 3");
		Do("hover 0");
		Assert.DoesNotContain("Sounds:", screen);
		Do("wait 0.3");
		Assert.True(Shows("Music: Audio/GodBGM 0.8 playing"));
		// The remaining cards are hovered in the order 3, 0, 4, 1, 5, and then 2 last.
		foreach (int card in new[] { 3, 0, 4, 1, 5 })
		{
			Do("hover " + card);
		}
		Assert.True(Shows("Sounds: Audio/Effect/Hanabi"));
		Do("hover 2");
		Assert.True(Shows("Sounds: Audio/Effect/God"));
		// OK is still hidden right after the last hover, and the result shows one second later.
		Assert.False(Button("OK"));
		Do("wait 1");
		Assert.True(Shows("Coin: Get\\n20,000,000,000"));
		Assert.True(Shows("Music: Audio/GodBGM 0 stopped"));
		// The bet was not taken when the lottery started, so the total is 10,000,000 plus 2000 ×
		// 10,000,000, which is 20,010,000,000.
		Assert.Equal(20010000000, StageScript.CoinTotalGet());
		Assert.StartsWith("Scene: roulette", Do("tap OK"));
	}
}

public class CollectionTests : Play
{
	[Fact]
	public void CollectionListsFoundItemsAndEffects()
	{
		// Item 1, found twice, shows a count of 2; since it is the only item found, completion
		// reads 1 of 35, and unfound rows use picture 99.
		StageScript.CollFind(1);
		StageScript.CollFind(1);
		StageScript.EfctFind(2);
		Roulette();
		Do("tap Coll");
		Assert.True(Shows("Info: 白鳥の羽\\n出現確率 3%\\n出現回数 2回"));
		Assert.True(Shows("Item: Stripes/Collect/1"));
		Assert.True(Shows("Info: ？？？"));
		Assert.True(Shows("Item: Stripes/Collect/99"));
		Assert.True(Shows("Comp: Complete : 1 / 35"));
		Assert.False(Shows("Item: Stripes/Effect/2"));
		// Menu2 switches to effects and swaps the two tab sprites; Menu1 swaps them back.
		Do("tap Menu2");
		Assert.True(Shows("Info: 蛍火\\n 期待度 7%"));
		Assert.True(Shows("Item: Stripes/Effect/2"));
		Assert.True(Shows("Item: Stripes/Effect/99"));
		Assert.True(Shows("Menu1: Stripes/Button/btn1_2"));
		Assert.True(Shows("Menu2: Stripes/Button/btn1_1"));
		Assert.False(Shows("Item: Stripes/Collect/1"));
		Do("tap Menu1");
		Assert.True(Shows("Menu1: Stripes/Button/btn1_1"));
		Assert.True(Shows("Item: Stripes/Collect/1"));
		Assert.StartsWith("Scene: roulette", Do("tap Back"));
	}

	[Fact]
	public void BuyingSetsTheNextItemOnceAllIsComplete()
	{
		Roulette();
		Do("tap Coll");
		// Before everything is complete, buying shows no price panel.
		Do("buy 3");
		Assert.DoesNotContain("Price:", screen);
		StageScript.CollFind(3);
		// Arara fills everything, so buying is offered, at a price of 30,000,000,000,000.
		Arara();
		Roulette();
		Do("tap Coll");
		Do("buy 3");
		Assert.True(Shows("Info: 青い鳥の羽を購入しますか？\\n ※購入すると次回必ず出現します\\n\\n必要Coin"));
		Assert.True(Shows("Price: 30,000,000,000,000"));
		// At 1000 coins the purchase is refused and the total kept; adding 30,000,000,000,000 then
		// lets OK take exactly that price, leaving 1000.
		StageScript.CoinTotalSet(1000 - StageScript.CoinTotalGet());
		Do("tap OK");
		Assert.True(Shows("Info: Coinが足りません\\n\\n\\n必要Coin"));
		Assert.Equal(1000, StageScript.CoinTotalGet());
		StageScript.CoinTotalSet(30000000000000);
		Do("tap OK");
		Assert.Equal(1000, StageScript.CoinTotalGet());
		Assert.Equal(3, StageScript.CollForce_Get());
		Assert.DoesNotContain("Price:", screen);
		Assert.True(Shows("Info: 次回確定"));
		// While item 3 is forced, row 5 offers no purchase.
		Do("buy 5");
		Assert.DoesNotContain("Price:", screen);
		Do("tap Back");
		// Spins until the forced item appears, within 10 tries, after which item 3 has status 2.
		for (int spin = 0; spin < 10 && StageScript.CollForce_Get() != 0; spin++)
		{
			Spin();
			Settle();
		}
		Assert.Equal(2, StageScript.CollStatusGet(3));
	}
}

public class ProgressTests : Play
{
	[Fact]
	public void BuyingUnlocksTheNextGradeAndAFinishedGroupCounts()
	{
		// Grade 13 can't be bought before grade 12. Buying 12 to 15 in turn returns the next grade
		// number, while 15, the last, returns 0, as does buying 12 again.
		Assert.Equal(0, StageScript.BackBuy(13));
		Assert.Equal(0, StageScript.WakuBuy(13));
		Assert.Equal(0, StageScript.BannBuy(3));
		for (int no = 12; no <= 15; no++)
		{
			Assert.Equal(no < 15 ? no + 1 : 0, StageScript.BackBuy(no));
			Assert.Equal(no < 15 ? no + 1 : 0, StageScript.WakuBuy(no));
			Assert.Equal(no < 15 ? no + 1 : 0, StageScript.HaneBuy(no));
		}
		Assert.Equal(0, StageScript.BackBuy(12));
		// Five owned grades, 11 through 15, at 3 each make 15; frames and hane at 0.5 each make
		// 2.5.
		Assert.Equal(3f * 5, StageScript.BackBonusGet());
		Assert.Equal(0.5f * 5, StageScript.WakuBonusGet());
		Assert.Equal(0.5f * 5, StageScript.HaneBonusGet());
		Assert.Equal(1, StageScript.BackCompGet());
		Assert.Equal(StageScript.CompBonusGet(), StageScript.WakuCompGet());
		Assert.Equal(StageScript.CompBonusGet(), StageScript.HaneCompGet());
		// Finishing a group opens grade 21 of the next one.
		Assert.Equal(1, StageScript.BackStatusGet(21));
		Assert.Equal(0, StageScript.BackStatusGet(22));
		Assert.Equal(3, StageScript.BannBuy(2));
		Assert.Equal(0, StageScript.BannBuy(21));
		// After a restart, the purchases are read back from the save.
		Host.Start();
		Assert.Equal(new[] { 2, 1, 2 }, new[] { 2, 3, 21 }.Select(StageScript.BannStatusGet));
		Assert.Equal(2, StageScript.HaneStatusGet(15));
		Assert.Equal(3f * 5, StageScript.BackBonusGet());
		Assert.False(StageScript.FullCompChk());
	}

	[Fact]
	public void CoinTotalStaysInItsRangeAndSurvivesARestartAbove2To32()
	{
		// Totals below zero clamp to 0; 0x190000000 lies above 2^32 and must survive a restart
		// intact, as must eighteen nines.
		StageScript.CoinTotalSet(-1000);
		Assert.Equal(0, StageScript.CoinTotalGet());
		StageScript.CoinTotalSet(0x190000000);
		Host.Start();
		Assert.Equal(0x190000000, StageScript.CoinTotalGet());
		StageScript.CoinTotalSet(999999999999999999);
		Host.Start();
		Assert.Equal(999999999999999999, StageScript.CoinTotalGet());
	}

	[Fact]
	public void AraraPresetOwnsEverythingOnce()
	{
		Arara();
		Assert.Equal(1303068605359680, StageScript.CoinTotalGet());
		Assert.Equal(375f, StageScript.BackBonusGet());
		Assert.Equal(new[] { 6, 40, 40 }, new[] { StageScript.BackCompGet(), StageScript.WakuCompGet(), StageScript.HaneCompGet() });
		Assert.Equal(2, StageScript.HaneStatusGet(85));
		Assert.Equal(new[] { 2, 1, 2 }, new[] { 20, 21, 22 }.Select(StageScript.BannStatusGet));
		Assert.Equal(77, StageScript.BannSP_Get());
		Assert.Equal(1602, StageScript.RltCount_Get());
		Assert.Equal(11, StageScript.BackSelectGet());
		Assert.True(StageScript.FullCompChk());
		// Brings the total to 5 and checks that it survives a restart.
		StageScript.CoinTotalSet(5 - StageScript.CoinTotalGet());
		Host.Start();
		Assert.Equal(5, StageScript.CoinTotalGet());
	}
}
