using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Row of a game: in the player's game list (with its ad-campaign button as a child, which reads
/// Game) and in the download and revenue rankings.
/// </summary>
public class UIObjectGameBar : MonoBehaviour
{
    public GameInformation Game;

    [Header("Show Information")]
    public Text Rank;
    public Text GameName;
    public Text CompanyName;
    public Text Genre;
    public Text Review;
    public Text Download;
    public Text Revenue;
    public Text ActiveUser;
    public Image Bar;
    public GameObject AdCampaign;

    /// <summary>
    /// RankNumber 0 shows no place (a game still in development); Fill is the row's share of the
    /// list's top figure.
    /// </summary>
    public void Information_Game(int RankNumber, float Fill)
    {
        Rank.text = RankNumber > 0 ? string.Format("{0}", RankNumber) : "-";
        GameName.text = Game.GameName;
        CompanyName.text = Game.MyCompany.CompanyName;
        Genre.text = Game.GameGenre;
        Review.text = string.Format("{0:0.0}", Game.Review);
        Download.text = string.Format("{0:#,##0}", Game.Download);
        Revenue.text = string.Format("{0:#,##0} fab", Game.Revenue);
        ActiveUser.text = string.Format("{0:#,##0}", Game.TheNumber_ActiveUser);
        Bar.fillAmount = Fill;

        // A campaign can only be run for a released game.
        AdCampaign.SetActive(!Game.isOnDevelopement);
    }
}
