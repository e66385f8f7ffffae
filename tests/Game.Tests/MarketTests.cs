/*
 * The acquisition market and the market-share view are checked against live MarketManager,
 * MenuManager and UIAnimationManager state. Tests set company fields directly (revenue, cash,
 * price, build and development times) to force a case, then advance time with wait commands so the
 * managers' timed updates run. A player's listing appears in MALocalMarket, in MAGlobalMarket and
 * in the viewport rows built from them. A purchase removes the company from these lists and moves
 * its games, fans, staff cost and cash to the buyer. Competitors run on the same timers, so waits
 * alone make them build, release, list and buy.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Market share, buying companies, listing and selling the player's company, competitors on their own.
public class MarketTests : GameTest
{
    static MarketManager Market { get { return MarketManager.Instance; } }
    static MenuManager Menu { get { return MenuManager.Instance; } }
    static UIAnimationManager Anim { get { return UIAnimationManager.Instance; } }

    [Fact]
    public void MarketSharePieAndListShowEachCompanysShareOfAllRevenue()
    {
        Founded();
        var companies = GroupManager.Instance.CarPersonAnimation;
        Assert.Equal(9, companies.Count);
        // Zeroing every revenue first makes the shares exact. 600, 300 and 100 out of 1000 give
        // fill amounts 0.6, 0.3 and 0.1 and the labels 60%, 30% and 10%, and every other company
        // shows 0%.
        foreach (CompanyInformation c in companies) c.CompanyRevenue = 0;
        companies[0].CompanyRevenue = 600; companies[3].CompanyRevenue = 300; companies[8].CompanyRevenue = 100;

        // The five-second wait comes before any pie or label is read, so the values checked are
        // those after the page has updated.
        string page = Do("click Top_MarketShare", "wait 5", "show Pages");

        var pies = Menu.MarketShareViewportManager.Company_PieGraph;
        Assert.Equal(9, pies.Count);
        Assert.Equal(0.6f, pies[0].FillAmount.fillAmount, 3);
        Assert.Equal(0.3f, pies[3].FillAmount.fillAmount, 3);
        Assert.Equal(0f, pies[5].FillAmount.fillAmount, 3);
        Assert.Equal((Color)companies[3].CompanyBI, pies[3].FillAmount.color);
        Assert.Equal((Color)companies[3].CompanyBI, Anim.MS_CompanyBI[3].color);
        Assert.Equal(companies[8].CompanyName, Anim.MS_CompanyName[8].text);
        Assert.Equal(new[] { "60%", "0%", "0%", "30%", "0%", "0%", "0%", "0%", "10%" }, Anim.MS_CompanyMS.Select(t => t.text));
        Assert.Contains("Share \"30%\"", page);
        // The top bar's gauge matches company 0's share of 0.6.
        Assert.Equal(0.6f, Market.Top_UI_MarketShare.fillAmount, 3);
    }

    [Fact]
    public void BuyingFromTheLocalAndTheGlobalListBringsTheCompanyOver()
    {
        Founded();
        CompanyInformation mine = Player.MyCompany;
        PlayerInformation rival = GroupManager.Instance.Competitor[0];
        CompanyInformation bought = rival.MyCompany;
        // The rival gets one game plus fixed fans, staff cost, value and price, so each transfer
        // can be checked exactly after the purchase.
        bought.DevelopCompetitiorGame(false);
        GameInformation game = bought.CompanyGame.Single();
        bought.TheNumber_Fan = 1200; bought.CompanyStaffCost = -500; bought.CompanyValue = 30000; bought.CompanySellingNumber = 50000;
        Market.MALocalMarket.Add(bought);
        int fans = mine.TheNumber_Fan;
        float staffCost = mine.CompanyStaffCost;

        Do("click Top_Profile", "click Tab_MA");
        Assert.Single(Menu.MA_LocalViewportManager.MARow);
        // Without enough cash the purchase is refused with alarm 13, and the company stays on the
        // list.
        Do("click MA_Buy");
        Assert.True(AlarmShown(13));
        Assert.Contains(bought, Market.MALocalMarket);

        mine.CompanyCash = 100000;
        Do("click Alarm13_Close", "click MA_Buy");
        // 100,000 less the 50,000 price leaves 50,000; the range absorbs float rounding. The price
        // is also booked as a negative MA cost.
        Assert.InRange(mine.CompanyCash, 49999f, 50001f);
        Assert.Equal(-50000f, mine.CompanyMACost);
        Assert.Equal(fans + 1200, mine.TheNumber_Fan);
        Assert.Equal(staffCost - 500f, mine.CompanyStaffCost);
        Assert.Contains(game, mine.CompanyGame);
        Assert.Same(mine, game.MyCompany);
        // The bought game joins OnDeveloping and continues development under the player's company.
        Assert.Contains(game, GroupManager.Instance.OnDeveloping); // in development for the player
        Assert.DoesNotContain(bought, Market.MALocalMarket);
        Assert.Empty(Menu.MA_LocalViewportManager.MARow);
        Assert.NotSame(bought, rival.MyCompany); // the seller's owner starts a new company
        Assert.False(bought.isOnConstruction); // back in the pool, bought while it was being built
        Assert.Equal(0f, bought.CompanyBuildingUpCost);
        // CompanyTotalMA counts this single purchase.
        Assert.Equal(1f, mine.CompanyTotalMA);

        Assert.True(Anim.MASuccess.activeSelf);
        // The wait lets the success panel's counters settle. They show 1200 fans, one game and the
        // 30,000 value, with thousands separators and the fab unit.
        Do("wait 5");
        Assert.Equal("+1,200", Anim.PlusFan.Number.text);
        Assert.Equal("+1", Anim.PlusGame.Number.text);
        Assert.Equal("+30,000 fab", Anim.PlusAsset.Number.text);
        Do("click MA_BuySuccessClose");
        Assert.False(Anim.MASuccess.activeSelf);

        Do("click MA_Global");
        int games = mine.CompanyGame.Count;
        // The first global row's company is recorded, and the buy button under Company1 is
        // expected to buy that same company. A budget of two billion leaves the price no room to
        // fail.
        CompanyInformation global = Menu.MA_GlobalViewportManager.MARow[0].TradingCompany;
        var globalGames = global.CompanyGame.ToList();
        // The summed TotalCost of the bought games is the amount expected to move into the
        // player's ad cost.
        float spent = globalGames.Sum(g => g.TotalCost), adCost = mine.CompanyAdCost;
        Assert.True(spent > 0);
        mine.CompanyCash = 2000000000f;
        float price = global.CompanySellingNumber;
        Do("click Company1/MA_Buy");
        // A thousand either way allows for float precision near two billion, where one float step
        // is 256.
        Assert.InRange(mine.CompanyCash, 2000000000f - price - 1000, 2000000000f - price + 1000);
        Assert.Equal(games + globalGames.Count, mine.CompanyGame.Count);
        Assert.Equal(adCost - spent, mine.CompanyAdCost, 0); // the games' ad spending is a cost
        // Each bought game must sit in RankGame exactly once, so an already ranked game is not
        // added twice.
        Assert.All(globalGames, g => Assert.Single(GroupManager.Instance.RankGame, g)); // ranked, once each
        Assert.DoesNotContain(global, Market.MAGlobalMarket);
        // The global rows are rebuilt to match the remaining market in the same order.
        Assert.Equal(Market.MAGlobalMarket, Menu.MA_GlobalViewportManager.MARow.Select(r => r.TradingCompany));
    }

    [Fact]
    public void ListingSellsTheCompanyToAGlobalBuyerThenTheNextCompanyIsBuiltAndAListingCanBeCancelled()
    {
        Founded();
        CompanyInformation mine = Player.MyCompany;
        // A one-second build time finishes the first building within the two-second wait.
        mine.NextBuilding_ConstrucTime = 1;
        Do("wait 2", "click Top_Profile", "click Tab_MA");
        Assert.Equal(1, mine.BuildingNumber);

        // Alarm 7 refuses a listing at this worth.
        Do("click MA_IPO"); // worth its 1,000 cash and its building
        Assert.True(AlarmShown(7));
        Assert.DoesNotContain(mine, Market.MALocalMarket);

        mine.CompanyCash = 2000000;
        // With 2,000,000 cash the listing goes through. Its price equals CompanyAsset, the cash
        // plus up to a few thousand for the building, and a global buyer's timer is set between 44
        // and 300 seconds.
        Do("click Alarm7_Close", "wait 1", "click MA_IPO");
        Assert.True(AlarmShown(8));
        Assert.InRange(mine.CompanySellingNumber, 2000000f, 2003000f);
        Assert.Equal(mine.CompanyAsset, mine.CompanySellingNumber);
        Assert.Contains(mine, Market.MALocalMarket);
        Assert.Contains(mine, Market.MAGlobalMarket);
        Assert.InRange(Market.GlobalCompanyTime, 44f, 300f);
        // The player's own listing shows a cancel button and no Buy button.
        string buttons = Do("click Alarm8_Close", "click MA_Local", "buttons MA_");
        Assert.Contains("MA_Cancel", buttons);
        Assert.DoesNotContain("\"Buy\"", buttons);

        float cash = Player.PlayerCash;
        // Waiting past the 300-second upper bound ensures the global buyer has come. The proceeds
        // go to the player, and the company is left with no buildings, cash or games.
        Do("wait 305");
        Assert.False(Market.ReadyToBuy);
        Assert.InRange(Player.PlayerCash - cash, 2000000f, 2003000f);
        Assert.Equal(0, mine.BuildingNumber);
        Assert.Equal(0f, mine.CompanyCash);
        Assert.Empty(mine.CompanyGame);
        Assert.DoesNotContain(mine, Market.MALocalMarket);
        Assert.DoesNotContain(mine, Market.MAGlobalMarket);
        Assert.True(Anim.MASellSuccess.activeSelf);
        // The sale panel shows exactly the cash gained, formatted with thousands separators.
        Assert.Equal(string.Format("+{0:#,##0} fab", Player.PlayerCash - cash), Anim.PlusPlayerAsset.Number.text);

        Do("click MA_SellSuccessClose");
        Assert.False(Anim.MASellSuccess.activeSelf);
        cash = Player.PlayerCash;
        // The slider at 0.5 moves half of the player's cash into the next company. That company
        // then pays 3000 for its first building and starts constructing.
        Do("slide BuildNext_Slider 0.5", "click MA_BuildNext");
        Assert.False(Market.BuildNext.activeSelf);
        Assert.Equal("0 fab", TranslateManager.Instance.Top_CorporateValueNumber.text); // no downloads: no value
        Assert.InRange(Player.PlayerCash, cash / 2 - 1, cash / 2 + 1);
        Assert.InRange(mine.CompanyCash, cash / 2 - 3001, cash / 2 - 2999); // less the first building's 3000
        Assert.True(mine.isOnConstruction);

        mine.CompanyCash = 2000000;
        // The company is listed again and the listing is cancelled from the global page. It must
        // leave both markets and the global rows, and the global page must stay shown.
        Do("wait 1", "click MA_IPO", "click Alarm8_Close", "click MA_Global");
        Assert.Contains(mine, Menu.MA_GlobalViewportManager.MARow.Select(r => r.TradingCompany));
        Do("click MA_Cancel");
        Assert.DoesNotContain(mine, Market.MALocalMarket);
        Assert.DoesNotContain(mine, Market.MAGlobalMarket);
        Assert.DoesNotContain(mine, Menu.MA_GlobalViewportManager.MARow.Select(r => r.TradingCompany));
        Assert.True(Menu.MA_GlobalViewportManager.gameObject.activeSelf);
        Assert.False(Menu.MA_LocalViewportManager.gameObject.activeSelf);

        cash = Player.PlayerCash; // a cancelled listing is not sold
        // Another 305 seconds pass with no change in cash, so the cancelled listing's buyer timer
        // sells nothing.
        Do("wait 305");
        Assert.Equal(cash, Player.PlayerCash);
        Assert.False(Anim.MASellSuccess.activeSelf);
        Assert.True(mine.CompanyCash > 1000000);
    }

    [Fact]
    public void ACompetitorBuyingThePlayersListedCompanyTakesItsGames()
    {
        Founded();
        CompanyInformation mine = Company, buyer = GroupManager.Instance.Competitor[1].MyCompany;
        // A near-zero build time lets the buyer's building finish before the listing.
        buyer.NextBuilding_ConstrucTime = 0.01f;
        FinishBuilding();
        mine.DevelopCompetitiorGame(false);
        GameInformation game = mine.CompanyGame.Single();
        GroupManager.Instance.OnDeveloping.Add(game); // in development, as a launched project is
        mine.CompanyCash = 2000000;
        Do("wait 1", "click Top_Profile", "click Tab_MA", "click MA_IPO");
        Assert.Contains(mine, Market.MALocalMarket);

        // With this cash the competitor buys the listed company within two seconds. Afterwards the
        // player runs a new company, the game belongs to the buyer, and nothing remains in
        // development.
        buyer.CompanyCash = 1000000000f;
        Do("wait 2");
        Assert.NotSame(mine, Company);
        Assert.Same(buyer, game.MyCompany);
        Assert.Contains(game, buyer.CompanyGame);
        Assert.Empty(Company.CompanyGame);
        Assert.Empty(GroupManager.Instance.OnDeveloping);
        Assert.False(Market.ReadyToBuy); // sold: no global buyer comes any more
        Assert.Equal(new[] { "Alice" }, Company.CompanyStaff.Select(s => s.StaffName)); // the founder goes on with the player
    }

    [Fact]
    public void CompetitorsBuildReleaseAdvertiseListAndBuyAndTheGlobalMarketIsRenewed()
    {
        Founded();
        CompanyInformation seller = GroupManager.Instance.Competitor[0].MyCompany, buyer = GroupManager.Instance.Competitor[1].MyCompany;
        seller.NextBuilding_ConstrucTime = 1; buyer.NextBuilding_ConstrucTime = 1;
        Do("wait 2");
        Assert.Equal(1, seller.BuildingNumber);
        GameInformation game = seller.CompanyGame.Single();
        Assert.True(game.isOnDevelopement);

        // Shortening development lets the game release within the wait. It is then ranked,
        // advertised (a negative ad cost) and downloaded, and a second game starts.
        game.TimeToDevelpement = 1;
        Do("wait 7");
        Assert.False(game.isOnDevelopement);
        Assert.Contains(game, GroupManager.Instance.RankGame);
        Assert.True(seller.CompanyAdCost < 0);
        Assert.True(game.Download > 0);
        Assert.Equal(2, seller.CompanyGame.Count); // the next game is under way

        // High revenue with users and downloads is followed by the seller listing itself, while
        // the buyer does not list.
        seller.CompanyRevenue = 10000000; seller.TheNumber_ActiveUser = 1000; seller.CompanyTotalDownload = 1000;
        Do("wait 2");
        Assert.Contains(seller, Market.MALocalMarket);
        Assert.DoesNotContain(buyer, Market.MALocalMarket);

        // The rich buyer then buys the seller. Its MA cost falls below minus a million, and the
        // seller's owner gets a new company.
        buyer.CompanyCash = 1000000000f;
        Do("wait 2");
        Assert.DoesNotContain(seller, Market.MALocalMarket);
        Assert.NotSame(seller, GroupManager.Instance.Competitor[0].MyCompany);
        Assert.True(buyer.CompanyMACost < -1000000);
        Assert.Same(buyer, game.MyCompany); // the bought games go to the buyer, ranked once
        Assert.Contains(game, buyer.CompanyGame);
        Assert.DoesNotContain(game, Company.CompanyGame);
        Assert.Single(GroupManager.Instance.RankGame, game);
        Assert.Empty(GroupManager.Instance.OnDeveloping); // the seller's next game is not the player's

        // Each global entry is identified by its name paired with its owner, so the renewal is
        // proved by no pair surviving it.
        var before = Market.MAGlobalMarket.Select(c => c.CompanyName + "/" + c.OwnerNameIfGlobal).ToList();
        // A one-second reset timer makes the renewal fall inside the three-second wait.
        Market.ResetGlobalTime = 1;
        Do("wait 3"); // every company is renewed, and the next renewal is 300 s away
        Assert.Empty(Market.MAGlobalMarket.Select(c => c.CompanyName + "/" + c.OwnerNameIfGlobal).Intersect(before));
        Assert.InRange(Market.ResetGlobalTime, 296f, 300f);
    }
}
