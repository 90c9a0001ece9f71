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
		Assert.True(Shows("BetCoin: 1,000,000"));
		Do("bet 5");
		Assert.True(Shows("BetCoin: 100,000"));
	}

	[Fact]
	public void ANewBetIsTakenAndResetsTheCombo()
	{
		Roulette();
		StageScript.ComboCountSet(3);
		Do("bet 0");
		Assert.Equal(3, StageScript.ComboCountGet());
		Do("bet 2");
		Assert.Equal(1000, StageScript.BetCoinGet());
		Assert.Equal(0, StageScript.ComboCountGet());
	}

	// What RouletteOK credits for a hit, from StageScript's figures.
	static long Payout(int bet, float angle, bool big, int combo)
	{
		long getCoin = (long)bet * StageScript.BannDataGet(StageScript.BannSelectGet(), Sector(angle));
		float coinB = StageScript.WakuBonusGet() + StageScript.WakuCompGet();
		if (big)
		{
			coinB += StageScript.BackBonusGet() + StageScript.BackCompGet();
		}
		float comboB = StageScript.HaneBonusGet() + StageScript.HaneCompGet();
		long pay = getCoin + (long)(getCoin * (coinB / 100));
		return combo >= 2 ? pay + (long)(combo * (long)bet * 5 * (comboB / 100)) : pay;
	}

	[Fact]
	public void SpinsTakeTheBetAndPayHitsWithTheirBonuses()
	{
		StageScript.CoinTotalSet(900);
		Roulette();
		Do("bet 1");
		Do("tap Start");
		Assert.True(Shows("UserCoin: 500"));
		Assert.True(Shows("LossCoin: -500"));
		Assert.Equal(1, StageScript.RltCount_Get());
		Do("wait 1.4");
		Assert.False(Button("Stop"));
		Do("wait 0.1");
		Assert.True(Button("Stop"));
		Settle();
		StageScript.CoinTotalSet(499 - StageScript.CoinTotalGet());
		Do("tap Start");
		Assert.Equal(499, StageScript.CoinTotalGet());
		Assert.Equal(1, StageScript.RltCount_Get());
		bool miss = false, comboPaid = false;
		for (int spin = 0; spin < 30 && !(miss && comboPaid); spin++)
		{
			StageScript.CoinTotalSet(500 - StageScript.CoinTotalGet());
			int combo = StageScript.ComboCountGet();
			Spin();
			float angle = WheelAngle();
			Settle();
			bool win = StageScript.BannDataGet(1, Sector(angle)) > 0;
			Assert.Equal(win ? combo + 1 : 0, StageScript.ComboCountGet());
			bool big = Find("Bonus").GetComponent<Text>().color.g == 0;
			Assert.Equal(win ? Payout(500, angle, big, combo + 1) : 0, StageScript.CoinTotalGet());
			miss |= !win;
			comboPaid |= win && combo >= 1;
		}
		Assert.True(miss && comboPaid);
	}

	[Fact]
	public void StopStopsTheWheelSoonerThanTheAutomaticStop()
	{
		Roulette();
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
		StageScript.CoinTotalSet(-1);
		Do("wait 0.1");
		Assert.True(Button("Coin"));
		Do("tap Coin");
		Assert.Equal(199, StageScript.CoinTotalGet());
		Assert.False(Button("Coin"));
	}

	[Fact]
	public void LeavingGivesTheBetBackMidSpinAndCreditsTheWinDuringTheBanner()
	{
		Roulette();
		Assert.StartsWith("Scene: menu", Do("tap Menu"));
		Host.Start();
		Roulette();
		Assert.StartsWith("Scene: ranking", Do("tap Rank"));
		Host.Start();
		Roulette();
		Do("tap Start");
		Assert.StartsWith("Scene: collect", Do("tap Coll"));
		Assert.Equal(100, StageScript.CoinTotalGet());
		Do("tap Back");
		for (int spin = 0; spin < 10; spin++)
		{
			StageScript.CoinTotalSet(100 - StageScript.CoinTotalGet());
			Spin();
			Do("wait 0.3");
			if (Find("GetEffect").activeSelf)
			{
				long pay = Payout(100, WheelAngle(), Find("Bonus").GetComponent<Text>().color.g == 0, StageScript.ComboCountGet());
				Do("tap Menu");
				Assert.Equal(pay, StageScript.CoinTotalGet());
				return;
			}
			Settle();
		}
		Assert.Fail("no hit");
	}
}
