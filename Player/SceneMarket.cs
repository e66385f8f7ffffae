/*
 * Builds the market-share and M&A tabs, then the M&A page, its row prefab and the popups shown
 * after buying or selling a company. The top, bottom-menu and company-panel buttons open the same
 * pages through the page numbers 4 and 5. Each M&A row's buy button points at its own row. The
 * sold panel's OK button leads into the build-next panel, whose build button starts disabled and
 * is handed to the slider's event. MAFigure makes the counting figures that both success panels
 * use.
 */
using UnityEngine;
using UnityEngine.UI;

// The market-share and M&A pages with their menu buttons, the M&A rows, the listing (IPO)
// button, the bought and sold panels with their counting figures, and the build-next panel.
public static partial class GameScene
{
    static void BuildMarket()
    {
        var mm = Find<MenuManager>("MenuManager");
        var ui = Find<UIAnimationManager>("UIAnimationManager");
        var market = Find<MarketManager>("MarketManager");
        var tm = Find<TranslateManager>("TranslateManager");
        Transform page = mm.Resolution_Current.MA.transform;

        // The button sits beside the profile button because it is added under the same parent; its
        // number 4 matches Tab_MarketShare, so both open the same page.
        var share = BtnEvent("Top_MarketShare", mm.Profile.transform.parent, "ButtonEvent_CompanyInformationUI", "Market share");
        share.CompanyInformation_Number = 4;
        mm.MarketShare = share.gameObject;
        // The bottom-menu M&A button and Tab_MA below both use page number 5.
        BtnEvent("Menu_MA", mm.BottomPanel.transform, "ButtonEvent_CompanyInformationUI", "M&A").CompanyInformation_Number = 5;
        Tab(mm, 4, "MarketShare", "Market share");
        Tab(mm, 5, "MA", "M&A");

        // The M&A page: local and global lists (the global one with the time to its renewal) and listing the company.
        BtnEvent("MA_Local", page, "MA_Local", "Local market");
        BtnEvent("MA_Global", page, "MA_Global", "Global market");
        BtnEvent("MA_IPO", page, "Initial_IPO", "List my company");
        mm.MA_GlobalViewportManager.GlobalMarketTime = Label("NextMarket", mm.MA_GlobalViewportManager.transform, "");
        mm.MA_GlobalViewportManager.gameObject.SetActive(false);

        // The row is a pool prefab, so every pooled copy gets these labels and buttons.
        var row = Prefab<UIObjectMA>("MAUI");
        row.CompanyLogo = Add<Image>("Logo", row.transform);
        row.CompanyName = Label("Name", row.transform, ""); row.OwnerName = Label("Owner", row.transform, "");
        row.SellingNumber = Label("Price", row.transform, "");
        row.Fan = Label("Fans", row.transform, ""); row.Game = Label("Games", row.transform, "");
        var buy = BtnEvent("MA_Buy", row.transform, "MA_BuyingCompany", "Buy");
        // WhichMA ties the button to the row it sits on, and AlarmNumber 13 goes with the buy
        // request.
        buy.WhichMA = row; buy.AlarmNumber = 13;
        row.Buy = buy.gameObject;
        row.Cancel = BtnEvent("MA_Cancel", row.transform, "MA_CancelCompany", "Take off the market").gameObject;

        // The figures fly 3 units from the start to the target at 10 units a second, then count up.
        ui.MASuccessStartPos = Add<RectTransform>("MASuccessStartPos", canvas);
        ui.MASuccessStartPos.position = new Vector3(0, -3, 0);
        ui.MASuccessTargetPos = Add<RectTransform>("MASuccessTargetPos", canvas);

        ui.MASuccess = Obj("MASuccess", canvas, false);
        Label("Text", ui.MASuccess.transform, "Company bought!");
        ui.PlusFan = MAFigure("Fans", ui.MASuccess.transform);
        ui.PlusGame = MAFigure("Games", ui.MASuccess.transform);
        ui.PlusAsset = MAFigure("Value", ui.MASuccess.transform);
        var bought = BtnEvent("MA_BuySuccessClose", ui.MASuccess.transform, "MA_BuySuccessClose", "OK");
        // OpenUI and Close are the same panel.
        bought.OpenUI = bought.Close = ui.MASuccess;

        market.BuildNext = Obj("BuildNext", canvas, false);
        Label("Text", market.BuildNext.transform, "Found your next company: how much do you invest?");
        tm.Invest_NewStartCompanyAssetNumber = Label("CompanyShare", market.BuildNext.transform, "");
        tm.Invest_NewStartUserAssetNumber = Label("PlayerShare", market.BuildNext.transform, "");
        var sliderEvent = SliderEvent("BuildNext_Slider", market.BuildNext.transform, "Player_InvestNumberChange");
        var build = BtnEvent("MA_BuildNext", market.BuildNext.transform, "MA_BuildNextCompany", "Build");
        build.ChangeAssetSlider = sliderEvent.ChangeAssetSlider;
        // Build starts disabled, and the slider's event holds this same button through
        // ButtonInteracitve.
        build.GetComponent<Button>().interactable = false;
        sliderEvent.ButtonInteracitve = build.GetComponent<Button>();

        ui.MASellSuccess = Obj("MASellSuccess", canvas, false);
        Label("Text", ui.MASellSuccess.transform, "A global buyer bought your company!");
        ui.PlusPlayerAsset = MAFigure("Paid", ui.MASellSuccess.transform);
        var sold = BtnEvent("MA_SellSuccessClose", ui.MASellSuccess.transform, "MA_SellSuccessClose", "OK");
        // Closing the sold panel opens BuildNext, so a sale leads straight into founding the next
        // company.
        sold.OpenUI = market.BuildNext; sold.Close = ui.MASellSuccess;
    }

    static Animation_Number MAFigure(string name, Transform parent)
    {
        // MAFigure("Fans", parent) gives an object named PlusFans with a Title label reading Fans
        // and an empty Number label that is filled later.
        var figure = Add<Animation_Number>("Plus" + name, parent, false);
        Label("Title", figure.transform, name);
        figure.Number = Label("Number", figure.transform, "");
        return figure;
    }
}
