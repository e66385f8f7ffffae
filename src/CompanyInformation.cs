/*
 * Runs one company in the business simulation: its building stages, a once-a-second money tick,
 * automatic play for computer-run rivals, the generation of rival games, unowned companies on the
 * global market, the player's bankruptcy countdown, and the return of a company to the object
 * pool. A company starts through BuildingCheck. At stage 0 it goes Construction, then
 * Construction_Data, then the ConstructNow coroutine, then ConstructFinished. Every built stage
 * reaches CompanyResultCheckingStart, which (re)starts the CompanyResult coroutine. State is
 * shared with singleton managers through their lists (CarPersonAnimation, MALocalMarket,
 * MAGlobalMarket, OnDeveloping, RankGame). Coroutines are started and stopped by name string, so a
 * stop-then-start pair leaves exactly one running.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

// Header Information : Company
public partial class CompanyInformation : MonoBehaviour
{
	// Basic Information
	[Header("Basic Information")]
	public					string				ObjectName;															// Company Object Name
	/// <summary>
	/// A null Owner marks a company nobody owns. CompanyResult takes a separate branch for it, and
	/// ResetAll sets it.
	/// </summary>
	public					PlayerInformation	Owner;																// Owner - Player
	/// <summary>
	/// Counts down once per tick for the player's company. When it reaches 0 it is set back to 60
	/// and the best-company ranking is scored.
	/// </summary>
	public					int					SocialRank;
	public 					string 				CompanyName;														// Company Name
	public 					Sprite 				CompanyLogo;														// Company Logo
	public 					SpriteRenderer		UI_CompanyLogo;														// Company Logo At Header
	public 					Color32 			CompanyBI;															// Company Building Color
	public					int					BuildingNumber;														// Company Building Type Number
	/// <summary>
	/// While isBankrupt is true, BankruptEffect counts BankruptinSec down by frame time. Both are
	/// restored to false and 100 when the countdown ends or cash recovers.
	/// </summary>
	public					bool				isBankrupt;
	public					float				BankruptinSec;

	/// <summary>
	/// Direction of the warning color pulse in BankruptEffect. They are switched when the color
	/// reaches either end colour.
	/// </summary>
	private					bool				isUp;
	private					bool				isDown;
	#region [ Building & Staff & Game Information ]
	// Building
	[Header("Building Information")]
	public 					List<GameObject>	Building					= new List<GameObject>();						// Company Building Game Object
	/// <summary>
	/// These lists are indexed by stage number (BuildingNumber). Building[0] is the object shown
	/// during construction. Entry BuildingNumber + 1 gives the time and price of the next stage, so
	/// each list needs one more entry than the highest stage reached.
	/// </summary>
	public 					List<float> 		Building_ConstructionTime	= new List<float>();							// Company Building Construction Time Information
	public 					List<float> 		Building_Price				= new List<float>();							// Company Building Price Information
	public 					List<float> 		Building_MaintenanceCost	= new List<float>();							// Company Building Maintenance Cost Information
	// Staff
	[Header("Staff Information")]
	public 					List<StaffInformation>CompanyStaff				= new List<StaffInformation>();				// Staff In This Company
	// Game
	[Header("Game Information")]
	public 					List<GameInformation>CompanyGame					= new List<GameInformation>();				// Game In This Company
	#endregion

	// Stock Information
	[Header("Stock Information")]
	public					string				OwnerNameIfGlobal;
	/// <summary>
	/// Recomputed every tick from active users, profit and downloads. It is 0 when profit is
	/// negative or there are no downloads.
	/// </summary>
	public					float				CompanyValue;														// Company Value
	/// <summary>
	/// Asking price for a merger or acquisition: asset plus value, as rebuilt by EstimatedAsset.
	/// </summary>
	public					float				CompanySellingNumber;												// Company Selling Number
	// Asset Information
	[Header("Asset Information")]
	public 					float 				CompanyAsset;														// Company Asset
	/// <summary>
	/// The cost tallies below are kept as negative running sums, since building, maintenance and
	/// M&amp;A spending are subtracted from them. CompanyAdCost is added to revenue when profit is
	/// formed.
	/// </summary>
	public 					float 				CompanyCapital;														// Company Capital
	public 					float 				CompanyCash;														// Company Cash
	public 					float 				CompanyRevenue;														// Company Revenue
	public 					float 				CompanySubsidy;														// Company Subsidy
	public 					float 				CompanyAdCost;														// Company Ad Cost
	public 					float 				CompanyStaffCost;													// Company Staff Cost
	public					float 				CompanyMaintenanceCost;												// Company Maintenance Cost
	public					float				CompanyBuildingUpCost;												// Company Building Upgrade Cost
	public					float				CompanyMACost;														// Company Merger and Acquisition Cost
	public 					float 				CompanyProfit;														// Company Profit
	// Sub Information
	[Header("Sub Information")]
	public 					float 				CompanyTotalEducation;												// Company Total Education
	public 					float 				CompanyTotalDownload;												// Company Total Download
	public					float				CompanyTotalMA;
	/// <summary>
	/// Set from the lists at the current stage by CompanyResultCheckingStart. The building price
	/// then depreciates each tick for a player company.
	/// </summary>
	public					float 				Current_MaintenanceCost;											// Current Maintenance Cost
	public					float				Current_Building_Price;												// Current Building Price
	public					bool				isOnConstruction;													// Whether construction is ongoing
	/// <summary>
	/// ConstrucTime counts down in seconds. ResetTime keeps the full duration as the denominator
	/// for the progress bar.
	/// </summary>
	public					float				NextBuilding_ConstrucTime;											// Next Building Construction Time
	public					float				NextBuilding_ResetTime;												// Next Building Reset Time
	public					Image				NextBuilding_ConstrucBar;											// Next Building Construction Time Image
	/// <summary>
	/// Multiplies profit per download to give CompanyValue.
	/// </summary>
	public					int					TheNumber_ActiveUser;
	public					int					TheNumber_Fan;


	/// <summary>
	/// Only companies owned by a computer player use this. All of the owner's cash moves into the
	/// company, then BuildingCheck starts stage-0 construction. Owner must not be null here.
	/// </summary>
	public void Competitor_NewStart()
	{
		if(!Owner.isPlayer)
		{
			CheckCompanyName();
			CompanyCash += Owner.PlayerCash;
			Owner.PlayerCash = 0;
			BuildingCheck();
		}
	}

	public void CheckCompanyName()
	{
		// With int arguments, Random.Range excludes its upper bound, so the index runs from 1 to
		// TotalAICompanyName - 1 and entry 0 is never used.
		int NameNumber = Random.Range(1, TranslateManager.Instance.TotalAICompanyName);
		bool NameUnused = true;
	
		// Class Count loop
		for(int i = 0; i < GroupManager.Instance.CarPersonAnimation.Count; i++)
		{
			// Same Company Name Checking
			if(GroupManager.Instance.CarPersonAnimation[i].CompanyName == TranslateManager.Instance.NameWords[3][NameNumber])
			{
				// A match against any company in CarPersonAnimation rejects the pick, and the
				// method calls itself again with a fresh random index.
				NameUnused = false;
			}
		}
		if(NameUnused)
		{
			CompanyName = string.Format("{0}", TranslateManager.Instance.NameWords[3][NameNumber]);
		}
		else
		{
			CheckCompanyName();
		}
	}

	/// <summary>
	/// Hides every building object before showing the one for the current stage. A stage number
	/// above 10 shows nothing, but CompanyResultCheckingStart still indexes the lists with it.
	/// </summary>
	public void BuildingCheck()
	{
		// All of Game Object
		for(int i = 0; i < Building.Count; i++)
		{
			Building[i].SetActive(false);
		}
		
		// When Upgrade (0-Constructor)
		if(BuildingNumber == 0)
		{
			// The return skips CompanyResultCheckingStart, so a stage-0 company has no money tick
			// until construction finishes.
			Construction();
			return;
		}
		if(BuildingNumber == 1)
		{
			Building[1].SetActive(true);
			Current_Building_Price = Building_Price[1];
			Current_MaintenanceCost = Building_MaintenanceCost[1];
		}
		if(BuildingNumber == 2)
		{
			Building[2].SetActive(true);
			Current_Building_Price = Building_Price[2];
			Current_MaintenanceCost = Building_MaintenanceCost[2];
		}
		if(BuildingNumber == 3)
		{
			Building[3].SetActive(true);
			Current_Building_Price = Building_Price[3];
			Current_MaintenanceCost = Building_MaintenanceCost[3];
		}
		if(BuildingNumber == 4)
		{
			Building[4].SetActive(true);
			Current_Building_Price = Building_Price[4];
			Current_MaintenanceCost = Building_MaintenanceCost[4];
		}
		if(BuildingNumber == 5)
		{
			Building[5].SetActive(true);
			Current_Building_Price = Building_Price[5];
			Current_MaintenanceCost = Building_MaintenanceCost[5];
		}
		if(BuildingNumber == 6)
		{
			Building[6].SetActive(true);
			Current_Building_Price = Building_Price[6];
			Current_MaintenanceCost = Building_MaintenanceCost[6];
		}
		if(BuildingNumber == 7)
		{
			Building[7].SetActive(true);
			Current_Building_Price = Building_Price[7];
			Current_MaintenanceCost = Building_MaintenanceCost[7];
		}
		if(BuildingNumber == 8)
		{
			Building[8].SetActive(true);
			Current_Building_Price = Building_Price[8];
			Current_MaintenanceCost = Building_MaintenanceCost[8];
		}
		if(BuildingNumber == 9)
		{
			Building[9].SetActive(true);
			Current_Building_Price = Building_Price[9];
			Current_MaintenanceCost = Building_MaintenanceCost[9];
		}
		if(BuildingNumber == 10)
		{
			Building[10].SetActive(true);
			Current_Building_Price = Building_Price[10];
			Current_MaintenanceCost = Building_MaintenanceCost[10];
		}
		// Sets the same price and maintenance values again and (re)starts the tick for this stage.
		CompanyResultCheckingStart();
	}

	/// <summary>
	/// Pays for the next stage once and starts its timer. For example, at BuildingNumber 2 it
	/// charges Building_Price[3] to cash and to the upgrade tally, and the timer becomes
	/// Building_ConstructionTime[3]. The isOnConstruction guard stops a second call during a build
	/// from charging again.
	/// </summary>
	public void Construction()
	{
		if(!isOnConstruction)
		{	
			CompanyCash -= Building_Price[BuildingNumber + 1];
			CompanyBuildingUpCost -= Building_Price[BuildingNumber + 1];

			// Company is Owned by Player
			if (Owner.isPlayer)
			{
				// Update Asset Text
				TranslateManager.Instance.Player_Asset_Information();
			}

			NextBuilding_ConstrucTime = Building_ConstructionTime[BuildingNumber + 1];
			NextBuilding_ResetTime = Building_ConstructionTime[BuildingNumber + 1];
		}
		// Construction_Data has the same guard, so a call during a build starts no second
		// coroutine.
		Construction_Data();
	}

	public void Construction_Data()
	{
		if(!isOnConstruction)
		{
			// The flag is raised before the coroutine starts, so later calls to Construction or
			// Construction_Data skip their bodies until ConstructFinished clears it.
			isOnConstruction = true;
			Building[0].SetActive(true);
			StartCoroutine("ConstructNow");
			// A built company keeps its money tick running during the upgrade. Stage 0 has no tick
			// to restart.
			if(BuildingNumber != 0)
			{
				StopCoroutine("CompanyResult");
				StartCoroutine("CompanyResult");
			}
		}
	}

	/// <summary>
	/// Subtracts 1 per second and sets the bar to remaining over total. For example, a 30-second
	/// build shows 29/30 ≈ 0.967 after the first step. A non-integer time finishes at a value below
	/// zero.
	/// </summary>
	IEnumerator ConstructNow()
	{
		// Wait Delay
		var Delay = new WaitForSeconds(1f);

		while(NextBuilding_ConstrucTime > 0)
		{
			NextBuilding_ConstrucTime -= 1;

			// Change Construction Bar
			NextBuilding_ConstrucBar.fillAmount = NextBuilding_ConstrucTime / NextBuilding_ResetTime;

			// Wait [1 Sec]
			yield return Delay;
		}
		// Construction Finished
		ConstructFinished();
	}

	/// <summary>
	/// Ends a build. For a stage-0 company it computes the estimated asset before the stage number
	/// rises. It then shows the new stage's building, starts a game for a computer company or
	/// reports progress for the player, and restarts the tick with the new stage's costs.
	/// </summary>
	public void ConstructFinished()
	{
		// Idle
		isOnConstruction = false;
		if(BuildingNumber == 0)
		{
			EstimatedAsset();
		}
		
		// All of Building Game Object
		for(int i = 0; i < Building.Count; i++)
		{
			Building[i].SetActive(false);
		}
		
		// Overall Company Upgrade to Next Stage
		BuildingNumber += 1;
		// Current Company Upgrade to Next Stage
		Building[BuildingNumber].SetActive(true);
		
		if(!Owner.isPlayer)
		{
			DevelopCompetitiorGame(false);
		}
		else
		{
			AcheivementManager.Instance.CurrentGoalStatus(2);
			DataManager.Instance.UpgradeBuilding();
		}
		// Check In Here
		CompanyResultCheckingStart();

		// Update Asset Text
		TranslateManager.Instance.Player_Asset_Information();
	}

	/// <summary>
	/// Stopping before starting keeps exactly one CompanyResult coroutine alive. Stage 0 gets no
	/// tick.
	/// </summary>
	public void CompanyResultCheckingStart()
	{
		// Current Price & Maintenance Cost
		Current_MaintenanceCost = Building_MaintenanceCost[BuildingNumber];
		Current_Building_Price = Building_Price[BuildingNumber];

		if(BuildingNumber != 0)
		{
			StopCoroutine("CompanyResult");
			StartCoroutine("CompanyResult");
		}
	}

	// Calculate Revenue/Cost/Profit On Company
	IEnumerator CompanyResult()
	{
		// Wait Delay
		var Delay = new WaitForSeconds(1f);
		// Each pass is one in-game second. The loop runs until the coroutine is stopped or the
		// object is deactivated.
		while(true)
		{
			CompanyProfit = 0f;
			// Example: revenue 1500 and ad cost -500 give a profit of 1000.
			CompanyProfit = CompanyRevenue + CompanyAdCost;

			// Example: 500 active users, profit 1000 and 2000 downloads give 500 × 0.5 = 250.
			if(CompanyProfit >= 0 && CompanyTotalDownload > 0)
			{
				// Value scales active users by profit per download; with no downloads it is 0.
				CompanyValue = TheNumber_ActiveUser * (CompanyProfit / CompanyTotalDownload);
			}
			else
			{
				CompanyValue = 0f;
			}
			// Maintenance Cost
			CompanyMaintenanceCost -= Current_MaintenanceCost / 24 / 60 / 60;
			CompanyCash -= Current_MaintenanceCost / 24 / 60 / 60;
			#region [Exist Owner]
			// Player
			if(Owner != null)
			{
				// Cash of exactly 0 matches neither player branch, so nothing happens to the
				// player's company that tick.
				if(Owner.isPlayer && CompanyCash > 0)
				{
					if (Current_Building_Price > 1000)
					{
						// A day is 86400 seconds, so each one-second tick removes one
						// day's share of the price; e.g. 2,000,000 drops by about 23.15 per tick
						// while it stays above 1000.
						Current_Building_Price -= Current_Building_Price * (1f / 86400f);
					}

					// Update Asset Text
					TranslateManager.Instance.Player_Asset_Information();

					// Time
					AcheivementManager.Instance.CurrentGoalStatus(1);
					// With SocialRank reset to 60, the ranking is scored once every 60 ticks.
					SocialRank--;
					if (SocialRank <= 0)
					{
						SocialRank = 60;
						SocialRankManager.Instance.ScoreBestGameCompany();
					}

					// On Bankrupt
					if(isBankrupt)
					{
						// Positive cash cancels a running bankruptcy countdown and restores the
						// normal warning colour.
						isBankrupt = false;
						BankruptinSec = 100;
						StopCoroutine("BankruptEffect");
						MenuManager.Instance.WarningTime.gameObject.SetActive(false);
						MenuManager.Instance.Warning.color = new Color32(17, 34, 45, 255);
					}
				}
				else if(Owner.isPlayer && CompanyCash < 0)
				{
					// Bankrupt Alert
					GoBankrupt();
				}
				else if(!Owner.isPlayer && CompanyCash > 0)
				{
					// Automatically Game Develpment
					if(CompanyCash >= Building_Price[BuildingNumber + 1] * 10 && !isOnConstruction)
					{
						// A computer company upgrades when its cash is at least ten times the next
						// stage's price and it is not already building. For example, a next price
						// of 50,000 needs 500,000.
						Construction();
					}
					// The company joins the local market once its value reaches the IPO threshold.
					// Its asking price is scaled by a random factor from 0.5 to 1.5.
					if(CompanyValue >= MarketManager.Instance.AvailableIPOValue && !MarketManager.Instance.MALocalMarket.Contains(this))
					{
						float IPOFluation = Random.Range(0.5f, 1.5f);
						CompanySellingNumber *= IPOFluation;
						MarketManager.Instance.MALocalMarket.Add(this);
					}
					// Only companies listed on neither market buy. An empty OwnerNameIfGlobal
					// marks a local company.
					if(!MarketManager.Instance.MALocalMarket.Contains(this) && !MarketManager.Instance.MAGlobalMarket.Contains(this))
					{
						if(OwnerNameIfGlobal == "")
						{
							// M&A for Local Company
							if(MarketManager.Instance.MALocalMarket.Count > 0)
							{
								// This company is not in the local list at this point, so it
								// cannot draw itself as the seller.
								int SellerIndex = Random.Range(0, MarketManager.Instance.MALocalMarket.Count);
								if(CompanyCash > MarketManager.Instance.MALocalMarket[SellerIndex].CompanySellingNumber)
								{
									// Cash and the M&A tally go down by the seller's price. The
									// seller's owner is paid that price, and the seller's staff
									// cost, fans and games move to this company.
									CompanyCash -= MarketManager.Instance.MALocalMarket[SellerIndex].CompanySellingNumber;
									CompanyMACost -= MarketManager.Instance.MALocalMarket[SellerIndex].CompanySellingNumber;
									if(MarketManager.Instance.MALocalMarket[SellerIndex].Owner != null)
									{
										MarketManager.Instance.MALocalMarket[SellerIndex].Owner.PlayerCash += MarketManager.Instance.MALocalMarket[SellerIndex].CompanySellingNumber;

										MarketManager.Instance.MALocalMarket[SellerIndex].MA_AssetMove(this);
										MarketManager.Instance.MALocalMarket[SellerIndex].MA_GameMove(this, false);

										// The seller is then reset and returned to the pool, which
										// also removes it from the market lists.
										MarketManager.Instance.MALocalMarket[SellerIndex].ResetAll();
										// The local market view is refreshed only while it is
										// open.
										if(MenuManager.Instance.MA_LocalViewportManager.gameObject.activeSelf == true)
										{
											MenuManager.Instance.MA_LocalViewportManager.MA_LocalMarket();
										}
									}
								}
							}
						}
					}
				}
				// Check Estimated Asset For Bot
				EstimatedAsset();
			}
			#endregion
			#region [None Owner]
			// None
			else
			{
				// Check Estimated Asset For None
				if(OwnerNameIfGlobal != "")
				{
					// A global company with no owner is recomputed each tick. Once its selling
					// number falls to 100,000,000 or below, its games are stopped and it is
					// returned to the pool.
					EstimatedAsset();
					// Reset When Estimated Asset is BelowZero
					if(CompanySellingNumber <= 100000000f)
					{
						for(int i = 0; i < CompanyGame.Count; i++)
						{
							// Games are stopped here because ResetAll only clears the list.
							CompanyGame[i].StopAll();
						}
						ResetAll();
					}
				}
				
			}
			#endregion
			// Wait Delay
			yield return Delay;
		}
	}

	/// <summary>
	/// Asset is cash plus the current building price, and the selling number is asset plus value.
	/// For example, cash 300,000, building 200,000 and value 50,000 give an asset of 500,000 and a
	/// selling number of 550,000.
	/// </summary>
	public void EstimatedAsset()
	{
		CompanyAsset = 0;
		CompanySellingNumber = 0f;

		CompanyAsset += CompanyCash;
		CompanyAsset += Current_Building_Price;
		// Selling Number
		CompanySellingNumber += CompanyAsset;
		CompanySellingNumber += CompanyValue;

		if(Owner != null)
		{
			// Only owned companies report to achievement goal 12.
			AcheivementManager.Instance.CurrentGoalStatus(12);
		}
	}

	/// <summary>
	/// A built computer company starts a new game when none of its games is in development.
	/// </summary>
	public void CheckLastGame()
	{
		// For Competitor
		if(BuildingNumber != 0)
		{
			bool NoGameInDevelopment = true;
			for(int i = 0; i < CompanyGame.Count; i++)
			{
				if(CompanyGame[i].isOnDevelopement)
				{
					NoGameInDevelopment = false;
				}
			}
			if(NoGameInDevelopment)
			{
				DevelopCompetitiorGame(false);
			}
		}
	}

	/// <summary>
	/// Both branches draw a "Game" card from the pool, give it a name, genre and scores, set its ad
	/// budget to 10% of company cash, attach it to this company, activate it and start development.
	/// The global branch also marks the game as global.
	/// </summary>
	public void DevelopCompetitiorGame(bool isGlobal)
	{
		if(isGlobal == false)
		{
			// Not Global
			GameObject NewGameCard = ObjectPool.Instance.PopFromPool("Game");

			GameInformation NewGame = NewGameCard.GetComponent<GameInformation>();
			Competitor_GameName(NewGame);
			Competitor_GameGenre(NewGame, isGlobal);
			Competitor_Estimated_TotalPoint(NewGame);
			// For example, cash of 1,000,000 gives an ad budget of 100,000.
			NewGame.AdBudget = CompanyCash * 0.1f;
			NewGame.MyCompany = this;

			// MyCompany was just set to this, so the game joins this company's CompanyGame list.
			NewGame.MyCompany.CompanyGame.Add(NewGame);
			NewGameCard.SetActive(true);
			NewGame.DevelopementStart();
		}
		else
		{
			// Global
			GameObject NewGameCard = ObjectPool.Instance.PopFromPool("Game");

			GameInformation NewGame = NewGameCard.GetComponent<GameInformation>();
			Competitor_GameName(NewGame);
			Competitor_GameGenre(NewGame, isGlobal);
			Competitor_Estimated_TotalPoint(NewGame);
			NewGame.AdBudget = CompanyCash * 0.1f;
			NewGame.MyCompany = this;
			NewGame.isGlobal = true;

			NewGame.MyCompany.CompanyGame.Add(NewGame);
			NewGameCard.SetActive(true);
			NewGame.DevelopementStart();
		}
	}

	// Game Name
	public void Competitor_GameName(GameInformation NewGame)
	{
		// The adjective comes from NameWords[0] and the noun from NameWords[1]. Both indices range
		// from 1 to TotalGameName - 1, so both lists need at least TotalGameName entries.
		int GetAdjective = Random.Range(1, TranslateManager.Instance.TotalGameName);
		int GetNoun = Random.Range(1, TranslateManager.Instance.TotalGameName);
		NewGame.GameName = string.Format("{0} {1}", TranslateManager.Instance.NameWords[0][GetAdjective], TranslateManager.Instance.NameWords[1][GetNoun]);
	}
	// Game Genre
	public void Competitor_GameGenre(GameInformation NewGame, bool isGlobal)
	{
		// The int range 0 to 17 covers exactly the 18 genres below.
		int Genre = Random.Range(0,18);

		#region [Game Genre Setting]
		#region [Game Category Title]

		if(Genre == 0)
		{
			NewGame.GameGenre = "Action";
		}
		if(Genre == 1)
		{
			NewGame.GameGenre = "Adventure";
		}
		if(Genre == 2)
		{
			NewGame.GameGenre = "Arcade";
		}
		if(Genre == 3)
		{
			NewGame.GameGenre = "Board";
		}
		if(Genre == 4)
		{
			NewGame.GameGenre = "Card";
		}
		if(Genre == 5)
		{
			NewGame.GameGenre = "Casino";
		}
		if(Genre == 6)
		{
			NewGame.GameGenre = "Dice";
		}
		if(Genre == 7)
		{
			NewGame.GameGenre = "Educational";
		}
		if(Genre == 8)
		{
			NewGame.GameGenre = "Family";
		}
		if(Genre == 9)
		{
			NewGame.GameGenre = "Music";
		}
		if(Genre == 10)
		{
			NewGame.GameGenre = "Puzzle";
		}
		if(Genre == 11)
		{
			NewGame.GameGenre = "Racing";
		}
		if(Genre == 12)
		{
			NewGame.GameGenre = "Role Playing";
		}
		if(Genre == 13)
		{
			NewGame.GameGenre = "Simulation";
		}
		if(Genre == 14)
		{
			NewGame.GameGenre = "Sports";
		}
		if(Genre == 15)
		{
			NewGame.GameGenre = "Strategy";
		}
		if(Genre == 16)
		{
			NewGame.GameGenre = "Trivia";
		}
		if(Genre == 17)
		{
			NewGame.GameGenre = "Word";
		}
		#endregion
		if(isGlobal == false)
		{
			// Local games take 40% of the genre's time, so 100 becomes 40. Global games use 0.1,
			// so they finish almost at once.
			NewGame.TimeToDevelpement = GroupManager.Instance.Genre_DevelopingTime[Genre] * 0.4f;
			NewGame.TimeToDevelpement_Setting = GroupManager.Instance.Genre_DevelopingTime[Genre] * 0.4f;
		}
		else
		{
			NewGame.TimeToDevelpement = 0.1f;
			NewGame.TimeToDevelpement_Setting = 0.1f;
		}
		#endregion
	}

	// Game Estimated Total Point
	public void Competitor_Estimated_TotalPoint(GameInformation NewGame)
	{
		float DevPoint = 0;
		float DesignPoint = 0;
		float PMPoint = 0;
		float MarketerPoint = 0;
		// Each score is an integer from 15 to 24, because Random.Range with int arguments excludes
		// the upper bound.
		DevPoint = Random.Range(15, 25);
		DesignPoint = Random.Range(15, 25);
		PMPoint = Random.Range(15, 25);
		MarketerPoint = Random.Range(15, 25);

		// For example, DevPoint 20 gives a review of 4 and a retention of 0.5.
		NewGame.Review = DevPoint/5;
		if(DevPoint == 0)
		{
			NewGame.Review = 0;
			Debug.Log("1");
		}
		NewGame.Retention = NewGame.Review / 8;

		// For example, PMPoint 20 gives an ARPU of 8.
		NewGame.ARPU = (PMPoint / 25) * 10;
		if(PMPoint == 0)
		{
			NewGame.ARPU = 0;
		}

		// For example, DesignPoint 20 gives a design CPI of 1.25. MarketerPoint 20 then gives a
		// marketer CPI of 0.8 × 1.125 = 0.9.
		float Ci = 25 / DesignPoint;
		if(DesignPoint == 0)
		{
			Ci = 25;
		}
		NewGame.CPI_Design = Ci;
		float Ma = (MarketerPoint / 25) * (NewGame.CPI_Design * 0.9f);
		if(MarketerPoint == 0)
		{
			Ma = 0;
		}
		NewGame.CPI_Marketer = Ma;
	}

	/// <summary>
	/// Adds this company's staff cost and fans to the buyer. The fan count is also handed to the UI
	/// animation.
	/// </summary>
	public void MA_AssetMove(CompanyInformation WhichCompany)
	{
		WhichCompany.CompanyStaffCost += CompanyStaffCost;

		WhichCompany.TheNumber_Fan += TheNumber_Fan;
		UIAnimationManager.Instance.PlusFanNumber = TheNumber_Fan;

	}
	public void MA_GameMove(CompanyInformation WhichCompany, bool isPlayer)
	{
		// Game count and value are recorded for the UI before each game moves itself to the buyer.
		UIAnimationManager.Instance.PlusGameNumber = CompanyGame.Count;
		UIAnimationManager.Instance.PlusAssetNumber = CompanyValue;
		for(int i = 0; i < CompanyGame.Count; i++)
		{
			CompanyGame[i].MA_GameMove(WhichCompany, isPlayer);
		}
	}

	/// <summary>
	/// Dismantles the company and returns it to the pool. Owner handling comes first, because Owner
	/// is cleared afterwards. The company is then taken off every manager list, every field is
	/// zeroed, and the object is pushed to the pool under ObjectName and deactivated.
	/// </summary>
	public void ResetAll()
	{
		if(Owner != null)
		{
			// Reset Information
			Owner.PlayerSetting(true);
			// The player's listed company is sold: no global buyer waits for it any more, and the
			// specialists go on, free, with the player's new company, as a sale keeps them.
			if(Owner.isPlayer)
			{
				MarketManager.Instance.ReadyToBuy = false;
				MarketManager.Instance.StopCoroutine("SellingSuccess");
				for(int i = 0; i < CompanyStaff.Count; i++)
				{
					if(CompanyStaff[i].isSpecialist)
					{
						CompanyStaff[i].isWorking = false;
						// With false, the staff member's local position is kept under the new
						// parent rather than its world position.
						CompanyStaff[i].transform.SetParent(Owner.MyCompany.transform, false);
						Owner.MyCompany.CompanyStaff.Add(CompanyStaff[i]);
					}
					else
					{
						// Staff who are not specialists are dropped from the education list and
						// are not carried over.
						GroupManager.Instance.OnEducating.Remove(CompanyStaff[i]);
					}
				}
				GroupManager.Instance.CheckList();
			}
			Owner = null;
		}

		// Remove on List
		if(GroupManager.Instance.CarPersonAnimation.Contains(this))
		{
			GroupManager.Instance.CarPersonAnimation.Remove(this);
		}
		if(MarketManager.Instance.MALocalMarket.Contains(this))
		{
			MarketManager.Instance.MALocalMarket.Remove(this);
		}
		if(MarketManager.Instance.MAGlobalMarket.Contains(this))
		{
			MarketManager.Instance.MAGlobalMarket.Remove(this);
			// The global market check restarts so it reflects the list without this company.
			MenuManager.Instance.MA_GlobalViewportManager.StopCoroutine("Checking_GlobalMarket");
			MenuManager.Instance.MA_GlobalViewportManager.StartCoroutine("Checking_GlobalMarket");

			MarketManager.Instance.CheckGlobalMA();
		}

		// Basic Information
		CompanyName = null;
		OwnerNameIfGlobal = "";
		CompanyLogo = null;
		BuildingNumber = 0;
		// Stock Information
		CompanyValue = 0;
		CompanySellingNumber = 0;
		// Asset Information
		CompanyAsset = 0;
		CompanyCapital = 0;
		CompanyCash = 0;
		CompanyRevenue = 0;
		CompanySubsidy = 0;
		CompanyAdCost = 0;
		CompanyStaffCost = 0;
		CompanyMaintenanceCost = 0;
		CompanyBuildingUpCost = 0;
		CompanyMACost = 0;
		CompanyProfit = 0;
		// Sub Information
		CompanyTotalEducation = 0;
		CompanyTotalDownload = 0;
		Current_MaintenanceCost = 0;
		Current_Building_Price = 0;
		NextBuilding_ConstrucTime = 0;
		NextBuilding_ResetTime = 0;
		isOnConstruction = false;

		// Remove on All Staff
		CompanyStaff.Clear();
		// Remove on All Game
		CompanyGame.Clear();

		TheNumber_ActiveUser = 0;
		TheNumber_Fan = 0;

		// Return to Pool
		ObjectPool.Instance.PushToPool(ObjectName, gameObject);
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// Sets up an unowned global rival with an owner name and company name, a random logo,
	/// 200,000,000 to 999,999,999 cash, stage 4 to 9 and 3 to 8 global games. It then starts the
	/// money tick.
	/// </summary>
	public void CompanyOnGlobalMarket()
	{
		CheckGlobalOwnerNameSetting();
		CheckGlobalCompanyNameSetting();

		int LogoNumber = Random.Range(0, UIAnimationManager.Instance.CompanyLogoCount.Count);
		CompanyLogo = UIAnimationManager.Instance.CompanyLogo[LogoNumber];
		CompanyCash += Random.Range(200000000, 1000000000);
		BuildingNumber = Random.Range(4, 10);
		
		
		int NewGameNumber = Random.Range(3, 9);
		for(int i = 0; i < NewGameNumber; i++)
		{
			DevelopCompetitiorGame(true);
		}
		CompanyResultCheckingStart();
	}

	/// <summary>
	/// A pick is rejected if it matches the player's company name in a loaded game (isNew false) or
	/// any unowned global company. Both checks sit inside the loop, so with an empty global market
	/// the first pick is kept.
	/// </summary>
	public void CheckGlobalCompanyNameSetting()
	{
		int NameNumber = Random.Range(1, TranslateManager.Instance.TotalGlobalCompanyName);
		bool NameUnused = true;
	
		// Class Count loop
		for(int i = 0; i < MarketManager.Instance.MAGlobalMarket.Count; i++)
		{
			if(DataManager.Instance.isNew == false)
			{
				// Same Company Name Checking
				if(GroupManager.Instance.Player.MyCompany.CompanyName == TranslateManager.Instance.NameWords[4][NameNumber])
				{
					NameUnused = false;
				}
			}

			if(MarketManager.Instance.MAGlobalMarket[i].Owner == null)
			{
				// Same Company Name Checking
				if(MarketManager.Instance.MAGlobalMarket[i].CompanyName == TranslateManager.Instance.NameWords[4][NameNumber])
				{
					NameUnused = false;
				}
			}
		}
		if(NameUnused)
		{
			CompanyName = string.Format("{0}", TranslateManager.Instance.NameWords[4][NameNumber]);
		}
		else
		{
			CheckGlobalCompanyNameSetting();
		}
	}

	/// <summary>
	/// Works like the company-name check, but compares against the player's name and the owner
	/// names of unowned global companies.
	/// </summary>
	public void CheckGlobalOwnerNameSetting()
	{
		int NameNumber = Random.Range(1, TranslateManager.Instance.TotalGlobalOwnerName);
		bool NameUnused = true;
	
		// Class Count loop
		for(int i = 0; i < MarketManager.Instance.MAGlobalMarket.Count; i++)
		{
			if(DataManager.Instance.isNew == false)
			{
				// Same Owner Name Checking
				if(TranslateManager.Instance.NameWords[5][NameNumber] == GroupManager.Instance.Player.PlayerName)
				{
					NameUnused = false;
				}
			}

			if(MarketManager.Instance.MAGlobalMarket[i].Owner == null)
			{
				// Same Owner Name Checking
				if(MarketManager.Instance.MAGlobalMarket[i].OwnerNameIfGlobal == TranslateManager.Instance.NameWords[5][NameNumber])
				{
					NameUnused = false;
				}
			}
		}
		if(NameUnused)
		{
			OwnerNameIfGlobal = string.Format("{0}", TranslateManager.Instance.NameWords[5][NameNumber]);
		}
		else
		{
			CheckGlobalOwnerNameSetting();
		}
	}

	/// <summary>
	/// Only the first call acts: it raises alarm 11, shows the countdown, turns the warning red and
	/// starts BankruptEffect.
	/// </summary>
	public void GoBankrupt()
	{
		if(isBankrupt == false)
		{
			AlarmManager.Instance.CheckAlarm(11);
			isBankrupt = true;
			MenuManager.Instance.WarningTime.gameObject.SetActive(true);
			MenuManager.Instance.Warning.color = new Color32(165, 70, 66, 255);
			StartCoroutine("BankruptEffect");
		}
	}

	/// <summary>
	/// Runs each frame, pulsing the warning's red channel down and up between the two reference
	/// colours while the countdown shows whole seconds.
	/// </summary>
	IEnumerator BankruptEffect()
	{
		while(BankruptinSec > 0)
		{
			if(MenuManager.Instance.Warning.color == new Color32(165, 70, 66, 255))
			{
				isUp = false;
				isDown = true;
			}
			if(MenuManager.Instance.Warning.color == new Color32(70, 70, 66, 255))
			{
				isDown = false;
				isUp = true;
			}
			if(isDown)
			{
				MenuManager.Instance.Warning.color -= new Color32(5, 0, 0, 0); 
			}
			if(isUp)
			{
				MenuManager.Instance.Warning.color += new Color32(5, 0, 0, 0); 
			}

			// Time.deltaTime makes the 100 about 100 real seconds. The format prints it with at
			// least two digits.
			BankruptinSec -= Time.deltaTime;
			MenuManager.Instance.WarningTime.text = string.Format("{0:00}", BankruptinSec);

			yield return null;
		}
		// When the countdown runs out, the warning is restored and the player's company restarts
		// from nothing.
		isBankrupt = false;
		BankruptinSec = 100;
		MenuManager.Instance.WarningTime.gameObject.SetActive(false);
		MenuManager.Instance.Warning.color = new Color32(17, 34, 45, 255);
		RestartMyCompany();
	}

	/// <summary>
	/// Restarts a bankrupt company. It rescores the rankings, takes the company off both markets,
	/// zeroes its money, keeps only specialists, stops and unregisters every game, and goes back to
	/// stage 0 with new capital.
	/// </summary>
	public void RestartMyCompany()
	{
		SocialRankManager.Instance.ScoreBillionaires();
		SocialRankManager.Instance.ScoreBestGameCompany();
		if(MarketManager.Instance.MALocalMarket.Contains(this))
		{
			MarketManager.Instance.MALocalMarket.Remove(this);
		}
		if(MarketManager.Instance.MAGlobalMarket.Contains(this))
		{
			MarketManager.Instance.MAGlobalMarket.Remove(this);
		}

		CompanyValue = 0;
		CompanySellingNumber = 0;
		CompanyAsset = 0;
		CompanyCapital = 0;
		CompanyCash = 0;
		CompanyRevenue = 0;
		CompanySubsidy = 0;
		CompanyAdCost = 0;
		CompanyStaffCost = 0;
		CompanyMaintenanceCost = 0;
		CompanyBuildingUpCost = 0;
		CompanyMACost = 0;
		CompanyProfit = 0;
		Current_MaintenanceCost = 0;
		Current_Building_Price = 0;
		NextBuilding_ConstrucTime = 0;
		NextBuilding_ResetTime = 0;

		// i advances only when nothing is removed, because Remove shifts the next staff member
		// into slot i. Specialists are kept, free of the games stopped below.
		for(int i = 0; i < CompanyStaff.Count;)
		{
			if(CompanyStaff[i].isSpecialist == false)
			{
				CompanyStaff[i].StopAll();
				CompanyStaff.Remove(CompanyStaff[i]);
			}
			else
			{
				CompanyStaff[i].isWorking = false;
				i++;
			}
		}
		
		// The games are stopped and removed from the manager lists first. CompanyGame is cleared
		// only after the loop so its indices stay valid.
		for(int i = 0; i < CompanyGame.Count; i++)
		{
			if(GroupManager.Instance.OnDeveloping.Contains(CompanyGame[i]))
			{
				GroupManager.Instance.OnDeveloping.Remove(CompanyGame[i]);
			}
			if(GroupManager.Instance.RankGame.Contains(CompanyGame[i]))
			{
				GroupManager.Instance.RankGame.Remove(CompanyGame[i]);
			}
			CompanyGame[i].StopAll();
		}
		CompanyGame.Clear();
		GroupManager.Instance.CheckList();
		TheNumber_ActiveUser = 0;
		TheNumber_Fan = 0;

		BuildingNumber = 0;
		// Owner must not be null. For example, an owner with 12,000 keeps 2,000 and the company
		// gets 10,000. An owner with less pays nothing and the company still gets 5,000.
		if(Owner.PlayerCash >= 10000)
		{
			Owner.PlayerCash -= 10000;
			CompanyCapital += 10000;
			CompanyCash += 10000;
		}
		else
		{
			CompanyCapital += 5000;
			CompanyCash += 5000;
		}
				
		// At stage 0, BuildingCheck starts building stage 1, which charges Building_Price[1] from
		// the new cash.
		GroupManager.Instance.Player.MyCompany.BuildingCheck();

		TranslateManager.Instance.MA_Rest();
	}

}
