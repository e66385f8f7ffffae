using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A row of the local or global M&A list: the company on sale, its owner, price, fans and games,
/// with a buy button (a child whose ButtonEvent.WhichMA is this row) or, for the player's own
/// listed company, a cancel button.
/// </summary>
public class UIObjectMA : MonoBehaviour
{
    public CompanyInformation TradingCompany;

    [Header("Show Information")]
    public Image CompanyLogo;
    public Text CompanyName;
    public Text OwnerName;
    public Text SellingNumber;
    public Text Fan;
    public Text Game;
    public GameObject Buy;
    public GameObject Cancel;

    public void Information_Company()
    {
        bool isMine = TradingCompany == GroupManager.Instance.Player.MyCompany;

        CompanyLogo.sprite = TradingCompany.CompanyLogo;
        CompanyName.text = TradingCompany.CompanyName;
        // A global company has no owner in the game, only an owner's name.
        OwnerName.text = TradingCompany.Owner != null ? TradingCompany.Owner.PlayerName : TradingCompany.OwnerNameIfGlobal;
        SellingNumber.text = string.Format("{0:#,##0} fab", TradingCompany.CompanySellingNumber);
        Fan.text = string.Format("Fans: {0:#,##0}", TradingCompany.TheNumber_Fan);
        Game.text = string.Format("Games: {0:#,##0}", TradingCompany.CompanyGame.Count);

        Buy.SetActive(!isMine);
        Cancel.SetActive(isMine);
    }
}
