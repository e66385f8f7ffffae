/*
 * Loads comma-separated text assets into one string array per line, then fills UI Text labels from
 * them. It also offers refresh methods that write player and company figures into dedicated
 * labels. Start splits the Language, Name and Review assets by newline and then by comma.
 * TranslateLanguage then picks one language row, either from MyLanguage or from the device
 * language, and copies that row's cells into the Translation labels in order. CompanyTab copies
 * text back out of those labels, so its titles are translated only after TranslateLanguage has
 * run. The numeric methods read the player through GroupManager.Instance, and MA_Rest runs five of
 * them in one pass.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TranslateManager : MonoBehaviour
{
    [Header("Basic Translation")]
    public int MyLanguageNumber;
    /// <summary>
    /// Only the exact empty string triggers device-language detection. Any name outside the sixteen
    /// tested leaves every label and MyLanguageNumber unchanged.
    /// </summary>
    public string MyLanguage;
    public TextAsset Language;
    public List<string> Data = new List<string>();
    /// <summary>
    /// Holds one array per line of the Language asset. The outer index is the language row and the
    /// inner index is the column, where column i+1 feeds Translation[i].
    /// </summary>
    public List<string[]> Words = new List<string[]>();
    /// <summary>
    /// Order matters here: position i receives column i+1 of the chosen row, and CompanyTab reads
    /// positions 9 to 18 back.
    /// </summary>
    public List<Text> Translation = new List<Text>();

    [Header("Name Translation")]
    public TextAsset Name;
    public int TotalGameName;
    public int TotalWorkername;
    public int TotalAICompanyName;
    public int TotalGlobalCompanyName;
    public int TotalGlobalOwnerName;
    public List<string> NameData = new List<string>();
    /// <summary>
    /// Filled by Start from the Name asset in the same way as Words: one array of comma-separated
    /// cells per line.
    /// </summary>
    public List<string[]> NameWords = new List<string[]>();
    public List<Text> NameTranslation = new List<Text>();

    [Header("Top UI Text")]
    public Text Top_CorporateValueNumber;
    public Text Top_CorporateAssetNumber;
    public Text Top_GameNumber;
    public Text Top_UserNumber;

    public Text Camera_PlayName;
    public Text Camera_CompanyName;

    [Header("Company UI Text")]
    public Text CompanyTab_Text;

    public Text Profile_PlayName;
    public Text Profile_CompanyName;

    public Text Value_CompanyValueNumber;
    public Text Value_CompanyActiveUser;
    public Text Value_CompanyProfitperDownload;
    public Text Value_SellingPrice;

    public Text Game_RemainingBudget;
    public Text Game_AddBudget;

    public Text Users_ActiveUser;
    public Text Users_Fan;

    [Header("Asset UI Text")]
    public Text Profile_UserAssetNumber;
    public Text Profile_CompanyAssetNumber;
    public Text Invest_UserAssetNumber;
    public Text Invest_CompanyAssetNumber;
    public Text Invest_NewStartUserAssetNumber;
    public Text Invest_NewStartCompanyAssetNumber;
    public Text Asset_Asset;
    public Text Asset_Capital;
    public Text Asset_Cash;
    public Text Asset_Revenue_Game;
    public Text Asset_Revenue_Subsidy;
    public Text Asset_Cost_Ad;
    public Text Asset_Cost_Staff;
    public Text Asset_Cost_Maintenance;
    public Text Asset_Cost_BuildingUp;
    public Text Asset_Cost_MA;

    public Text Asset_Building;
    public Text Asset_Building_Level;
    public Text Asset_Building_MaxWorker;
    public Text Asset_Building_Price;

    public Text Upgrade_Building_Level;
    public Text Upgrade_Building_MaxWorker;
    public Text Upgrade_Building_Price;

    [Header("Staff UI Text")]
    public Text Staff_MaxStaffNumber;

    [Header("Review Translation")]
    public TextAsset Review_CSV;
    public List<string> Review_Data = new List<string>();
    /// <summary>
    /// Filled by ReviewTranslate from Review_CSV, one comma-split array per line.
    /// </summary>
    public List<string[]> Review_Words = new List<string[]>();

    /// <summary>
    /// Set in Awake; if several of these components exist, the last one to wake overwrites it.
    /// </summary>
    public static TranslateManager Instance;

    void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        // A trailing newline in the asset yields a final empty line, which later splits into a
        // one-element array holding an empty string.
        string[] data = Language.text.Split(new char[] { '\n' });
        for (int i = 0; i < data.Length; i++)
        {
            Data.Add(data[i]);
        }

        for (int i = 0; i < Data.Count; i++)
        {
            // Cells must not contain commas: the split has no quoting, so a comma inside a cell
            // creates an extra column and shifts every later column by one.
            string[] Word = Data[i].Split(new char[] { ',' });
            Words.Add(Word);
        }

        string[] Namedata = Name.text.Split(new char[] { '\n' });
        for (int i = 0; i < Namedata.Length; i++)
        {
            NameData.Add(Namedata[i]);
        }

        for (int i = 0; i < NameData.Count; i++)
        {
            string[] Word = NameData[i].Split(new char[] { ',' });
            NameWords.Add(Word);
        }

        // Words is filled above before this point, which TranslateLanguage needs because it
        // indexes Words directly.
        ReviewTranslate();
        TranslateLanguage();
    }

    /// <summary>
    /// Appends to Review_Data and Review_Words rather than replacing them, so a second call adds
    /// the whole table again after the first copy.
    /// </summary>
    public void ReviewTranslate()
    {
        string[] Reviewdata = Review_CSV.text.Split(new char[] { '\n' });
        for (int i = 0; i < Reviewdata.Length; i++)
        {
            Review_Data.Add(Reviewdata[i]);
        }

        for (int i = 0; i < Review_Data.Count; i++)
        {
            string[] Word = Review_Data[i].Split(new char[] { ',' });
            Review_Words.Add(Word);
        }
    }

    public void TranslateLanguage()
    {
        // Each system language in this chain sets its own row number. A device language not listed
        // keeps whatever MyLanguageNumber already holds, such as its inspector value, before the
        // labels are filled.
        if (MyLanguage == "")
        {
            if (Application.systemLanguage == SystemLanguage.English)
            {
                MyLanguageNumber = 0;
            } 
            if (Application.systemLanguage == SystemLanguage.Korean)
            {
                MyLanguageNumber = 1;
            }
            if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                MyLanguageNumber = 2;
            }
            if (Application.systemLanguage == SystemLanguage.German)
            {
                MyLanguageNumber = 3;
            }
            if (Application.systemLanguage == SystemLanguage.Dutch)
            {
                MyLanguageNumber = 4;
            }
            if (Application.systemLanguage == SystemLanguage.French)
            {
                MyLanguageNumber = 5;
            }
            if (Application.systemLanguage == SystemLanguage.Spanish)
            {
                MyLanguageNumber = 6;
            }
            if (Application.systemLanguage == SystemLanguage.Russian)
            {
                MyLanguageNumber = 7;
            }
            if (Application.systemLanguage == SystemLanguage.ChineseTraditional)
            {
                MyLanguageNumber = 8;
            }
            if (Application.systemLanguage == SystemLanguage.Vietnamese)
            {
                MyLanguageNumber = 9;
            }
            if (Application.systemLanguage == SystemLanguage.Thai)
            {
                MyLanguageNumber = 10;
            }
            if (Application.systemLanguage == SystemLanguage.Turkish)
            {
                MyLanguageNumber = 11;
            }  
            if (Application.systemLanguage == SystemLanguage.Italian)
            {
                MyLanguageNumber = 12;
            }
            if (Application.systemLanguage == SystemLanguage.Czech)
            {
                MyLanguageNumber = 13;
            }
            if (Application.systemLanguage == SystemLanguage.Indonesian)
            {
                MyLanguageNumber = 14;
            }
            if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                MyLanguageNumber = 15;
            }

            for (int i = 0; i < Translation.Count; i++)
            {
                // With MyLanguageNumber 1, the first label gets Words[1][1] and the third gets
                // Words[1][3]. string.Format with no arguments still parses the cell as a format
                // string, so a doubled brace in a cell comes out single.
                Translation[i].text = string.Format(Words[MyLanguageNumber][i + 1]);
            }
        } 
        else if (MyLanguage == "English")
        {
            MyLanguageNumber = 0;
            for (int i = 0; i < Translation.Count; i++)
            {
                Translation[i].text = string.Format(Words[0][i + 1]);
            }
        }
        else if (MyLanguage == "Korean")
        {
            MyLanguageNumber = 1;
            for (int i = 0; i < Translation.Count; i++)
            {
                Translation[i].text = string.Format(Words[1][i + 1]);
            }
        }
        else if (MyLanguage == "Japanese")
        {
            MyLanguageNumber = 2;
            for (int i = 0; i < Translation.Count; i++)
            {
                Translation[i].text = string.Format(Words[2][i + 1]);
            }
        }
        else if (MyLanguage == "German")
        {
            MyLanguageNumber = 3;
            for (int i = 0; i < Translation.Count; i++)
            {
                Translation[i].text = string.Format(Words[3][i + 1]);
            }
        }
        else if (MyLanguage == "Dutch")
        {
            MyLanguageNumber = 4;
            for (int i = 0; i < Translation.Count; i++)
            {
                Translation[i].text = string.Format(Words[4][i + 1]);
            }
        }
        else if (MyLanguage == "French")
        {
            MyLanguageNumber = 5;
            for (int i = 0; i < Translation.Count; i++)
            {
                Translation[i].text = string.Format(Words[5][i + 1]);
            }
        }
        else if (MyLanguage == "Spanish")
        {
            MyLanguageNumber = 6;
            for (int i = 0; i < Translation.Count; i++)
            {
                Translation[i].text = string.Format(Words[6][i + 1]);
            }
        }
        else if (MyLanguage == "Russian")
        {
            MyLanguageNumber = 7;
            for (int i = 0; i < Translation.Count; i++)
            {
                Translation[i].text = string.Format(Words[7][i + 1]);
            }
        }
        else if (MyLanguage == "ChineseTraditional")
        {
            MyLanguageNumber = 8;
            for (int i = 0; i < Translation.Count; i++)
            {
                Translation[i].text = string.Format(Words[8][i + 1]);
            }
        }
        else if (MyLanguage == "Vietnamese")
        {
            MyLanguageNumber = 9;
            for (int i = 0; i < Translation.Count; i++)
            {
                Translation[i].text = string.Format(Words[9][i + 1]);
            }
        }
        else if (MyLanguage == "Thai")
        {
            MyLanguageNumber = 10;
            for (int i = 0; i < Translation.Count; i++)
            {
                Translation[i].text = string.Format(Words[10][i + 1]);
            }
        }
        else if (MyLanguage == "Turkish")
        {
            MyLanguageNumber = 11;
            for (int i = 0; i < Translation.Count; i++)
            {
                Translation[i].text = string.Format(Words[11][i + 1]);
            }
        }
        else if (MyLanguage == "Italian")
        {
            MyLanguageNumber = 12;
            for (int i = 0; i < Translation.Count; i++)
            {
                Translation[i].text = string.Format(Words[12][i + 1]);
            }
        }
        else if (MyLanguage == "Czech")
        {
            MyLanguageNumber = 13;
            for (int i = 0; i < Translation.Count; i++)
            {
                Translation[i].text = string.Format(Words[13][i + 1]);
            }
        }
        else if (MyLanguage == "Indonesian")
        {
            MyLanguageNumber = 14;
            for (int i = 0; i < Translation.Count; i++)
            {
                Translation[i].text = string.Format(Words[14][i + 1]);
            }
        }
        else if (MyLanguage == "Portuguese")
        {
            MyLanguageNumber = 15;
            for (int i = 0; i < Translation.Count; i++)
            {
                Translation[i].text = string.Format(Words[15][i + 1]);
            }
        }
    }

    /// <summary>
    /// Tab n, from 1 to 10, copies translated label n+8; for example, tab 3 shows Translation[11].
    /// Any other value leaves the title as it was.
    /// </summary>
    public void CompanyTab(int Current_CompanyTab)
    {
        switch (Current_CompanyTab)
        {
            case 1:
                CompanyTab_Text.text = Translation[9].text;
                break;
            case 2:
                CompanyTab_Text.text = Translation[10].text;
                break;
            case 3:
                CompanyTab_Text.text = Translation[11].text;
                break;
            case 4:
                CompanyTab_Text.text = Translation[12].text;
                break;
            case 5:
                CompanyTab_Text.text = Translation[13].text;
                break;
            case 6:
                CompanyTab_Text.text = Translation[14].text;
                break;
            case 7:
                CompanyTab_Text.text = Translation[15].text;
                break;
            case 8:
                CompanyTab_Text.text = Translation[16].text;
                break;
            case 9:
                CompanyTab_Text.text = Translation[17].text;
                break;
            case 10:
                CompanyTab_Text.text = Translation[18].text;
                break;
        }
    }

    /// <summary>
    /// Refreshes the count, name, asset, user and staff labels in one call. Each method reads
    /// GroupManager.Instance.Player again rather than sharing a cached value.
    /// </summary>
    public void MA_Rest()
    {
        Player_Information();
        Player_Name();
        Player_Asset_Information();
        Player_User_Fan();
        Staff_Number();
    }

    public void Player_Information()
    {
        // "{0:#,##0}" groups thousands and rounds to a whole number; for example, 12345 becomes
        // "12,345" under a culture that groups with commas, and zero shows as "0".
        Top_GameNumber.text = string.Format("{0:#,##0}", GroupManager.Instance.Player.MyCompany.CompanyGame.Count);
    }

    public void Player_Name()
    {
        // When the player name is null or the company name is empty, the matching labels keep
        // their previous text rather than being blanked.
        if (GroupManager.Instance.Player.PlayerName != null)
        {
            Profile_PlayName.text = GroupManager.Instance.Player.PlayerName;
            Camera_PlayName.text = GroupManager.Instance.Player.PlayerName;
        }

        // MyCompany is checked before CompanyName is read, so a player with no company just skips
        // the company labels.
        if (GroupManager.Instance.Player.MyCompany != null && GroupManager.Instance.Player.MyCompany.CompanyName != "")
        {
            Profile_CompanyName.text = GroupManager.Instance.Player.MyCompany.CompanyName;
            Camera_CompanyName.text = GroupManager.Instance.Player.MyCompany.CompanyName;
        }
    }

    public void Player_Asset_Information()
    {
        // The headline cash and asset figures get the " fab" suffix. Of the detailed Asset_ rows
        // below, only Asset_Asset carries it.
        Profile_UserAssetNumber.text = string.Format("{0:#,##0}", GroupManager.Instance.Player.PlayerCash) + " fab";
        Profile_CompanyAssetNumber.text = string.Format("{0:#,##0}", GroupManager.Instance.Player.MyCompany.CompanyCash) + " fab";

        Top_CorporateAssetNumber.text = string.Format("{0:#,##0}", GroupManager.Instance.Player.MyCompany.CompanyAsset) + " fab";
        Asset_Asset.text = string.Format("{0:#,##0}", GroupManager.Instance.Player.MyCompany.CompanyAsset) + " fab";
        Asset_Cash.text = string.Format("{0:#,##0}", GroupManager.Instance.Player.MyCompany.CompanyCash);
        Asset_Capital.text = string.Format("{0:#,##0}", GroupManager.Instance.Player.MyCompany.CompanyCapital);
        Asset_Revenue_Game.text = string.Format("{0:#,##0}", GroupManager.Instance.Player.MyCompany.CompanyRevenue);
        Asset_Revenue_Subsidy.text = string.Format("{0:#,##0}", GroupManager.Instance.Player.MyCompany.CompanySubsidy);
        Asset_Cost_Ad.text = string.Format("{0:#,##0}", GroupManager.Instance.Player.MyCompany.CompanyAdCost);
        Asset_Cost_Staff.text = string.Format("{0:#,##0}", GroupManager.Instance.Player.MyCompany.CompanyStaffCost);
        Asset_Cost_Maintenance.text = string.Format("{0:#,##0}", GroupManager.Instance.Player.MyCompany.CompanyMaintenanceCost);
        Asset_Cost_BuildingUp.text = string.Format("{0:#,##0}", GroupManager.Instance.Player.MyCompany.CompanyBuildingUpCost);
        Asset_Cost_MA.text = string.Format("{0:#,##0}", GroupManager.Instance.Player.MyCompany.CompanyMACost);

        // Asset_Building and Asset_Building_Price both show Current_Building_Price.
        Asset_Building.text = string.Format("{0:#,##0}", GroupManager.Instance.Player.MyCompany.Current_Building_Price);
        Asset_Building_Level.text = string.Format("{0:#,##0}", GroupManager.Instance.Player.MyCompany.BuildingNumber);
        // Worker capacity is four per building level; for example, BuildingNumber 3 shows 12.
        // Staff_Number uses the same factor.
        Asset_Building_MaxWorker.text = string.Format("{0:#,##0}", GroupManager.Instance.Player.MyCompany.BuildingNumber * 4);
        Asset_Building_Price.text = string.Format("{0:#,##0}", GroupManager.Instance.Player.MyCompany.Current_Building_Price);

        Upgrade_Building_Level.text = string.Format("{0:#,##0}", GroupManager.Instance.Player.MyCompany.BuildingNumber);
        Upgrade_Building_MaxWorker.text = string.Format("{0:#,##0}", GroupManager.Instance.Player.MyCompany.BuildingNumber * 4);
        // Shows the price at index BuildingNumber + 1, the entry after the current level, so
        // Building_Price needs at least BuildingNumber + 2 entries.
        Upgrade_Building_Price.text = string.Format("{0:#,##0}", GroupManager.Instance.Player.MyCompany.Building_Price[GroupManager.Instance.Player.MyCompany.BuildingNumber + 1]);
    }

    public void Player_User_Fan()
    {
        // Company value appears in both the top bar and the value panel, so both are refreshed
        // together.
        Top_CorporateValueNumber.text = string.Format("{0:#,##0}", GroupManager.Instance.Player.MyCompany.CompanyValue) + " fab";
        Value_CompanyValueNumber.text = string.Format("{0:#,##0}", GroupManager.Instance.Player.MyCompany.CompanyValue) + " fab";
        Value_CompanyActiveUser.text = string.Format("{0:#,##0}", GroupManager.Instance.Player.MyCompany.TheNumber_ActiveUser);
        // CompanyProfit is divided by CompanyTotalDownload first, and the format then rounds the
        // quotient to a whole number.
        Value_CompanyProfitperDownload.text = string.Format("{0:#,##0}", GroupManager.Instance.Player.MyCompany.CompanyProfit / GroupManager.Instance.Player.MyCompany.CompanyTotalDownload);
        // Shows the sum followed by its parts; for example, asset 1000 and value 2500 give "3,500
        // = 1,000 + 2,500".
        Value_SellingPrice.text = string.Format("{0:#,##0}", GroupManager.Instance.Player.MyCompany.CompanyAsset + GroupManager.Instance.Player.MyCompany.CompanyValue) + " = " +
            string.Format("{0:#,##0}", GroupManager.Instance.Player.MyCompany.CompanyAsset) + " + " +
            string.Format("{0:#,##0}", GroupManager.Instance.Player.MyCompany.CompanyValue);

        Top_UserNumber.text = string.Format("{0:#,##0}", GroupManager.Instance.Player.MyCompany.TheNumber_ActiveUser);
        Users_ActiveUser.text = string.Format("{0:#,##0}", GroupManager.Instance.Player.MyCompany.TheNumber_ActiveUser);
        Users_Fan.text = string.Format("{0:#,##0}", GroupManager.Instance.Player.MyCompany.TheNumber_Fan);
    }

    /// <summary>
    /// Shows the given game's AdBudget and resets the add-amount label to "0 fab", clearing
    /// whatever amount was shown before.
    /// </summary>
    public void Game_AdBudget(GameInformation Game)
    {
        Game_RemainingBudget.text = string.Format("{0:#,##0}", Game.AdBudget) + " fab";
        Game_AddBudget.text = "0 fab";
    }

    public void Staff_Number()
    {
        // Shows the staff count over capacity; for example, 5 staff with BuildingNumber 2 gives "5
        // / 8". These numbers are not run through the thousands format.
        Staff_MaxStaffNumber.text = GroupManager.Instance.Player.MyCompany.CompanyStaff.Count + " / " + GroupManager.Instance.Player.MyCompany.BuildingNumber * 4;
    }
}
