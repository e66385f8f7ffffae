using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerInformation : MonoBehaviour
{
    [Header("Basic Information")]
    public bool isPlayer;
    public string PlayerName;
    public float PlayerCash;
    public int PlayerProfile; //0은 유저가 한 번도 프로필을 바꾼 적 없이 초기 개발자가 프로필 설정, 그 외의 숫자는 유저가 프로필 설정
    public int CompanyLogo; //0은 유저가 한 번도 로고를 바꾼 적 없이 초기 로고 설정, 그 외의 숫자는 유저가 로고 설정

    public CompanyInformation MyCompany;

    [Header("Player Image Information")]
    public Image PlayerMainScreenProfile; //메인 스크린의 프로필
    public Image PlayerProfileScreenProfile; //프로필 스크린의 프로필
    public Image CameraProfile; //카메라 스크린의 프로필

    public Image CompanyProfileScreenLogo; 

    /// <summary>
    /// Only runs when New is true. Players and NPCs each get a pooled Company object that is
    /// parented and placed at the owner and linked back through Owner.
    /// </summary>
    public void PlayerSetting(bool New) //초기화 시(NPC 생성 시) 
    {
        if (New == true)
        {
            if (isPlayer == true) //만약 이게 플레이어라면, 회사 보드를 하나 만든다. (플레이어가 설립한 회사)
            {
                GameObject NewCompany_Object = ObjectPool.Instance.PopFromPool("Company");
                NewCompany_Object.transform.SetParent(transform, false);

                CompanyInformation NewCompany = NewCompany_Object.GetComponent<CompanyInformation>();
                GroupManager.Instance.CarPersonAnimation.Add(NewCompany);
                NewCompany.Owner = this;

                MyCompany = NewCompany;

                NewCompany_Object.transform.position = transform.position;
                MyCompany.gameObject.SetActive(true);
                MyCompany.BuildingCheck();
            }
            else //유저가 아니면 이름과 자금을 정하고 NPC 회사 보드를 하나 만든다. (NPC가 설립한 회사)
            {
                RandomOwnerName();
                // NPC starting cash ranges from 10000 to 19999, because the integer upper bound of
                // Random.Range is excluded.
                PlayerCash = Random.Range(10000, 20000);

                GameObject NewCompany_Object = ObjectPool.Instance.PopFromPool("Company");
                NewCompany_Object.transform.SetParent(transform, false);

                CompanyInformation NewCompany = NewCompany_Object.GetComponent<CompanyInformation>();
                GroupManager.Instance.CarPersonAnimation.Add(NewCompany);
                NewCompany.Owner = this;

                MyCompany = NewCompany;

                NewCompany_Object.transform.position = transform.position; //기업의 출발 위치를 이 기업의 주인의 위치로 조정
                MyCompany.gameObject.SetActive(true);

                // Logo 0 means no logo was picked, so an NPC keeps the company's current logo.
                if (CompanyLogo != 0)
                {
                    Check_CompanyLogo(CompanyLogo);
                }

                MyCompany.Competitor_NewStart();
            }
        }
    }

    public void RandomOwnerName () //랜덤으로 이름을 고른다~
    {
        // Starts at index 1, so entry 0 of NameWords[2] is never used as a name.
        PlayerName = string.Format("{0}", TranslateManager.Instance.NameWords[2][Random.Range(1, TranslateManager.Instance.NameWords[2].Length)]);
    }

    public void Check_PlayerImage (StaffInformation Player, int PlayerProfileNumber) //플레이어 프로필 이미지 변경
    {
        // A null Player means a competitor's call: only the number is stored, and no sprites or
        // pools are touched.
        if (Player != null) //만약 제대로 이미지를 가져왔다면
        {
            // The first change creates the player's staff card at CompanyStaff[0], and later
            // changes update that card.
            if (PlayerProfile == 0) //플레이어 프로필을 변경한 적이 한 번도 없을 경우
            {
                GameObject NewProfile = ObjectPool.Instance.PopFromPool("Staff");
                NewProfile.transform.SetParent(GroupManager.Instance.Player.MyCompany.transform, false); //플레이어 대표 직원으로 배치하고 CompanyStaff에도 넣어주자
                MyCompany.CompanyStaff.Add(NewProfile.GetComponent<StaffInformation>());

                NewProfile.GetComponent<StaffInformation>().PlayerSetting(Player);
                NewProfile.GetComponent<StaffInformation>().isSpecialist = true;
                NewProfile.SetActive(true);
            }
            else //만약 프로필 변경 이력이 한 번이라도 있었다면 그냥 업데이트만 해주자
            {
                MyCompany.CompanyStaff[0].PlayerSetting(Player);
            }

            PlayerProfile = PlayerProfileNumber;

            // Profile numbers 1 to 8 map to PlayerImage indices 0 to 7. A number outside that
            // range leaves the sprites as they are.
            if (PlayerProfile == 1)
            {
                PlayerMainScreenProfile.GetComponent<Image>().sprite = UIAnimationManager.Instance.PlayerImage[0];
                PlayerProfileScreenProfile.GetComponent<Image>().sprite = UIAnimationManager.Instance.PlayerImage[0];
                CameraProfile.GetComponent<Image>().sprite = UIAnimationManager.Instance.PlayerImage[0];
            }
            if (PlayerProfile == 2)
            {
                PlayerMainScreenProfile.GetComponent<Image>().sprite = UIAnimationManager.Instance.PlayerImage[1];
                PlayerProfileScreenProfile.GetComponent<Image>().sprite = UIAnimationManager.Instance.PlayerImage[1];
                CameraProfile.GetComponent<Image>().sprite = UIAnimationManager.Instance.PlayerImage[1];
            }
            if (PlayerProfile == 3)
            {
                PlayerMainScreenProfile.GetComponent<Image>().sprite = UIAnimationManager.Instance.PlayerImage[2];
                PlayerProfileScreenProfile.GetComponent<Image>().sprite = UIAnimationManager.Instance.PlayerImage[2];
                CameraProfile.GetComponent<Image>().sprite = UIAnimationManager.Instance.PlayerImage[2];
            }
            if (PlayerProfile == 4)
            {
                PlayerMainScreenProfile.GetComponent<Image>().sprite = UIAnimationManager.Instance.PlayerImage[3];
                PlayerProfileScreenProfile.GetComponent<Image>().sprite = UIAnimationManager.Instance.PlayerImage[3];
                CameraProfile.GetComponent<Image>().sprite = UIAnimationManager.Instance.PlayerImage[3];
            }
            if (PlayerProfile == 5)
            {
                PlayerMainScreenProfile.GetComponent<Image>().sprite = UIAnimationManager.Instance.PlayerImage[4];
                PlayerProfileScreenProfile.GetComponent<Image>().sprite = UIAnimationManager.Instance.PlayerImage[4];
                CameraProfile.GetComponent<Image>().sprite = UIAnimationManager.Instance.PlayerImage[4];
            }
            if (PlayerProfile == 6)
            {
                PlayerMainScreenProfile.GetComponent<Image>().sprite = UIAnimationManager.Instance.PlayerImage[5];
                PlayerProfileScreenProfile.GetComponent<Image>().sprite = UIAnimationManager.Instance.PlayerImage[5];
                CameraProfile.GetComponent<Image>().sprite = UIAnimationManager.Instance.PlayerImage[5];
            }
            if (PlayerProfile == 7)
            {
                PlayerMainScreenProfile.GetComponent<Image>().sprite = UIAnimationManager.Instance.PlayerImage[6];
                PlayerProfileScreenProfile.GetComponent<Image>().sprite = UIAnimationManager.Instance.PlayerImage[6];
                CameraProfile.GetComponent<Image>().sprite = UIAnimationManager.Instance.PlayerImage[6];
            }
            if (PlayerProfile == 8)
            {
                PlayerMainScreenProfile.GetComponent<Image>().sprite = UIAnimationManager.Instance.PlayerImage[7];
                PlayerProfileScreenProfile.GetComponent<Image>().sprite = UIAnimationManager.Instance.PlayerImage[7];
                CameraProfile.GetComponent<Image>().sprite = UIAnimationManager.Instance.PlayerImage[7];
            }
     
            // Removes the value PlayerProfile, and then competitors redraw their profiles from what
            // is left.
            UIAnimationManager.Instance.PlayerImageCount.Remove(PlayerProfile); //예비 이미지 리스트에서 해당 프로필 사진을 지우고

            for (int i = 0; i < GroupManager.Instance.Competitor.Count; i++)
            {
                GroupManager.Instance.Competitor[i].CompetitorProfileSetting();
            }

            // Refills 0 to 8 after the competitors have drawn, in place of the values never drawn.
            UIAnimationManager.Instance.PlayerImageCount.Clear();
            UIAnimationManager.Instance.PlayerImageCount.Add(0); //예비 이미지 리스트도 재정비해주자
            UIAnimationManager.Instance.PlayerImageCount.Add(1);
            UIAnimationManager.Instance.PlayerImageCount.Add(2);
            UIAnimationManager.Instance.PlayerImageCount.Add(3);
            UIAnimationManager.Instance.PlayerImageCount.Add(4);
            UIAnimationManager.Instance.PlayerImageCount.Add(5);
            UIAnimationManager.Instance.PlayerImageCount.Add(6);
            UIAnimationManager.Instance.PlayerImageCount.Add(7);
            UIAnimationManager.Instance.PlayerImageCount.Add(8);
            
        }
        else
        {
            PlayerProfile = PlayerProfileNumber;
        }
    }

    public void Check_CompanyLogo(int CompanyLogoNumber)
    {
        CompanyLogo = CompanyLogoNumber;
        MyCompany.CompanyLogo = UIAnimationManager.Instance.CompanyLogo[CompanyLogo];
        MyCompany.UI_CompanyLogo.sprite = UIAnimationManager.Instance.CompanyLogo[CompanyLogo];
        MyCompany.CompanyBI = UIAnimationManager.Instance.CompanyBI[CompanyLogo];

        if (isPlayer == true)
        {
            CompanyProfileScreenLogo.GetComponent<Image>().sprite = UIAnimationManager.Instance.CompanyLogo[CompanyLogo];

            // Works like the profile pool: the value CompanyLogo is removed, competitors redraw
            // their logos, and then the list is 0 to 8 again.
            UIAnimationManager.Instance.CompanyLogoCount.Remove(CompanyLogo); //예비 로고 리스트에서 해당 로고를 지우고

            for (int i = 0; i < GroupManager.Instance.Competitor.Count; i++)
            {
                GroupManager.Instance.Competitor[i].CompetitorLogoSetting();
            }

            UIAnimationManager.Instance.CompanyLogoCount.Clear();
            UIAnimationManager.Instance.CompanyLogoCount.Add(0); //예비 이미지 리스트도 재정비해주자
            UIAnimationManager.Instance.CompanyLogoCount.Add(1);
            UIAnimationManager.Instance.CompanyLogoCount.Add(2);
            UIAnimationManager.Instance.CompanyLogoCount.Add(3);
            UIAnimationManager.Instance.CompanyLogoCount.Add(4);
            UIAnimationManager.Instance.CompanyLogoCount.Add(5);
            UIAnimationManager.Instance.CompanyLogoCount.Add(6);
            UIAnimationManager.Instance.CompanyLogoCount.Add(7);
            UIAnimationManager.Instance.CompanyLogoCount.Add(8);
        }

    }

    /// <summary>
    /// Draws one random number from the spare profile pool and removes it, so two competitors in
    /// one pass never get the same number.
    /// </summary>
    public void CompetitorProfileSetting() //경쟁사 프로필 picker가 눌리면 이 프로필 사진이 비워졌으니, 해당 프로필 사용 중으로 처리해주지 않고 비워진 프로필 사진 중 지정 비율에 의해 다른 경쟁사 프로필 사진으로 설정되게 처리
    {
        int RandomNumber = Random.Range(0, UIAnimationManager.Instance.PlayerImageCount.Count);
        int DrawnNumber = UIAnimationManager.Instance.PlayerImageCount[RandomNumber];
        UIAnimationManager.Instance.PlayerImageCount.Remove(UIAnimationManager.Instance.PlayerImageCount[RandomNumber]);
        Check_PlayerImage(null, DrawnNumber);
    }

    /// <summary>
    /// Draws one random number from the spare logo pool and removes it, then applies that logo to
    /// this company.
    /// </summary>
    public void CompetitorLogoSetting()
    {
        int RandomNumber = Random.Range(0, UIAnimationManager.Instance.CompanyLogoCount.Count);
        int DrawnNumber = UIAnimationManager.Instance.CompanyLogoCount[RandomNumber];
        UIAnimationManager.Instance.CompanyLogoCount.Remove(UIAnimationManager.Instance.CompanyLogoCount[RandomNumber]);
        Check_CompanyLogo(DrawnNumber);
    }
}
