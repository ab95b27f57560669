/*
 * Keeps the state of one card-collecting game and the player's saved totals, and drives the
 * gameplay GUI from them. Awake looks up the GUI panels under "GuiManager" and the gameplay
 * widgets under "GuiGame" by name. Start registers the object for named notifications, loads
 * PlayerPrefs and shows the coin count. From then on, notifications drive it: StartGame resets the
 * suit and card counters, NextCard steps through the ranks of a suit, NewLevel moves to the next
 * suit and records a win after the fourth, and the coin, life and time messages change counters
 * and can lead to RestLife or GameOver. In game type 2 a chain of coroutines counts TimeGame down
 * once a second while EndGame is false.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameManager : MonoBehaviour 
{
	/// <summary>
	/// Assigned in Start rather than Awake, so it is null until this object's Start has run.
	/// </summary>
	public static GameManager gamemanager;
	/// <summary>
	/// Suit being collected, by the sprite folders used below: 1 Clover, 2 Pica, 3 Heart, 4
	/// Diamond. ExitGame sets it to 0, which matches no case in the sprite and help-text methods,
	/// so they change nothing.
	/// </summary>
	public int TypeCardToCollect;
	/// <summary>
	/// Starts at 1 for each suit and NextCard raises it to at most 13. A value n fills the slot of
	/// rank n-1: 2 shows A and 13 shows Q.
	/// </summary>
	public int NumCardToCollect;
	private GameObject ObjGuiGame;
	private GameObject ObjGuiPause;
	private GameObject ObjGuiGameover;
	private GameObject ObjGuiMainMenu;
	private GameObject ObjGuiGameWins;
	private GameObject ObjGuiShop;
	private GameObject ObjGuiSettings;
	private GameObject ObjGuiTutorial;
	private GameObject ObjTextAyuda;
	private GameObject ObjGuiNoLife;
	/// <summary>
	/// Also the fallback LoadPlayerData passes to PlayerPrefs when no "Life" key is stored.
	/// </summary>
	public int Life=3;
	public int Coin;
	public int MaxCoin;
	public int TotalCoin;
	/// <summary>
	/// Seconds left in a type 2 game; StartGame, ExitGame and FinishGameTime put it back to 350.
	/// </summary>
	public int TimeGame=350;
	public int GamesPlays;
	public int GamesWins;
	/// <summary>
	/// Set only in NewLevel when a game is won; SavePlayerData does not store it.
	/// </summary>
	public float PorcentGameWins;
	/// <summary>
	/// While true, the countdown chain ends at its next check. It starts true, so no countdown runs
	/// before a type 2 game begins.
	/// </summary>
	private bool EndGame=true;

	/// <summary>
	/// 1 picks the English help texts and effect prefabs, 2 the Spanish ones; any other value
	/// leaves the help text as it was and shows no effect.
	/// </summary>
	public int IdiomaSelect;
	/// <summary>
	/// 1 hides the time text, 2 shows it and runs the countdown.
	/// </summary>
	public int TypeGame;
	private GameObject ObjectTextInfoCoinGame;
	private GameObject ObjectTextInfoTimeGame;
	/// <summary>
	/// One image per rank slot, A through K; ChangueSpriteInfoNextCardCollect fills them one at a
	/// time and ResetSpriteCardCollect clears them all.
	/// </summary>
	private GameObject ObjectInfoNextCardColletA;
	private GameObject ObjectInfoNextCardCollet2;
	private GameObject ObjectInfoNextCardCollet3;
	private GameObject ObjectInfoNextCardCollet4;
	private GameObject ObjectInfoNextCardCollet5;
	private GameObject ObjectInfoNextCardCollet6;
	private GameObject ObjectInfoNextCardCollet7;
	private GameObject ObjectInfoNextCardCollet8;
	private GameObject ObjectInfoNextCardCollet9;
	private GameObject ObjectInfoNextCardCollet10;
	private GameObject ObjectInfoNextCardColletJ;
	private GameObject ObjectInfoNextCardColletQ;
	private GameObject ObjectInfoNextCardColletK;

	/// <summary>
	/// The three images that show the symbol of the suit being collected.
	/// </summary>
	private GameObject ObjectInfoCardToCollect1;
	private GameObject ObjectInfoCardToCollect2;
	private GameObject ObjectInfoCardToCollect3;

	/// <summary>
	/// Each lookup takes .gameObject from the Transform returned by Find, so a panel or widget
	/// missing from the scene throws NullReferenceException here. All panels are left active when
	/// Awake ends.
	/// </summary>
	void Awake() 
	{
		//Find GUI
		ObjGuiNoLife = GameObject.Find("GuiManager").transform.Find("GuiNoLife").gameObject;
		ObjGuiNoLife.SetActive(true);
		ObjGuiSettings = GameObject.Find("GuiManager").transform.Find("GuiSettings").gameObject;
		ObjGuiSettings.SetActive(true);
		ObjGuiGame = GameObject.Find("GuiManager").transform.Find("GuiGame").gameObject;
		// GameObject.Find returns only active objects, so GuiGame has to be active before the
		// lookups below that find it by name.
		ObjGuiGame.SetActive(true);
		ObjGuiTutorial = GameObject.Find("GuiManager").transform.Find("GuiTutorial").gameObject;
		ObjGuiTutorial.SetActive(true);
		ObjGuiPause = GameObject.Find("GuiManager").transform.Find("GuiPause").gameObject;
		ObjGuiPause.SetActive(true);
		ObjGuiGameover = GameObject.Find("GuiManager").transform.Find("GuiGameOver").gameObject;
		ObjGuiGameover.SetActive(true);
		ObjGuiMainMenu = GameObject.Find("GuiManager").transform.Find("GuiMainMenu").gameObject;
		ObjGuiMainMenu.SetActive(true);
		ObjGuiGameWins = GameObject.Find("GuiManager").transform.Find("GuiGameWins").gameObject;
		ObjGuiGameWins.SetActive(true);
		ObjGuiShop = GameObject.Find("GuiManager").transform.Find("GuiShop").gameObject;
		ObjGuiShop.SetActive(true);
		
		//Gui GamePlay
		ObjectTextInfoCoinGame= GameObject.Find("GuiGame").transform.Find("TextCoin").gameObject;
		ObjectTextInfoTimeGame= GameObject.Find("GuiGame").transform.Find("TimeSeg").gameObject;
		ObjectInfoNextCardColletA= GameObject.Find("GuiGame").transform.Find("CardCollect A").gameObject;
		ObjectInfoNextCardCollet2= GameObject.Find("GuiGame").transform.Find("CardCollect 2").gameObject;
		ObjectInfoNextCardCollet3= GameObject.Find("GuiGame").transform.Find("CardCollect 3").gameObject;
		ObjectInfoNextCardCollet4= GameObject.Find("GuiGame").transform.Find("CardCollect 4").gameObject;
		ObjectInfoNextCardCollet5= GameObject.Find("GuiGame").transform.Find("CardCollect 5").gameObject;
		ObjectInfoNextCardCollet6= GameObject.Find("GuiGame").transform.Find("CardCollect 6").gameObject;
		ObjectInfoNextCardCollet7= GameObject.Find("GuiGame").transform.Find("CardCollect 7").gameObject;
		ObjectInfoNextCardCollet8= GameObject.Find("GuiGame").transform.Find("CardCollect 8").gameObject;
		ObjectInfoNextCardCollet9= GameObject.Find("GuiGame").transform.Find("CardCollect 9").gameObject;
		ObjectInfoNextCardCollet10= GameObject.Find("GuiGame").transform.Find("CardCollect 10").gameObject;
		ObjectInfoNextCardColletJ= GameObject.Find("GuiGame").transform.Find("CardCollect J").gameObject;
		ObjectInfoNextCardColletQ= GameObject.Find("GuiGame").transform.Find("CardCollect Q").gameObject;
		ObjectInfoNextCardColletK= GameObject.Find("GuiGame").transform.Find("CardCollect K").gameObject;

		ObjectInfoCardToCollect1= GameObject.Find("GuiGame").transform.Find("InfoCollect 1").gameObject;
		ObjectInfoCardToCollect2= GameObject.Find("GuiGame").transform.Find("InfoCollect 2").gameObject;
		ObjectInfoCardToCollect3= GameObject.Find("GuiGame").transform.Find("InfoCollect 3").gameObject;


		//Gui TextAyuda
		ObjTextAyuda = GameObject.Find("GuiGame").transform.Find("TextAyuda").gameObject;
		
	}

	
	/// <summary>
	/// Each string passed to AddObserver matches the name of a method of this class.
	/// </summary>
	void Start () 
	{
		gamemanager=this;
		
		//Add notification Start Game
		NotificationCenter.DefaultCenter().AddObserver(this, "StartGame");
		//Add notificacion ExitGame
		NotificationCenter.DefaultCenter().AddObserver(this, "ExitGame");//go menu
		//Add notification Changue Sprite Info TypeCardCollect
		NotificationCenter.DefaultCenter().AddObserver(this, "ChangueSpriteInfoTypeCardCollect");
		//Add notification Next Card
		NotificationCenter.DefaultCenter().AddObserver(this, "NextCard");
		//Add Notificacion coin
		NotificationCenter.DefaultCenter().AddObserver(this, "AddCoin");
		NotificationCenter.DefaultCenter().AddObserver(this, "RestCoin");
		//Add Notificacion Life
		NotificationCenter.DefaultCenter().AddObserver(this, "AddLife");
		NotificationCenter.DefaultCenter().AddObserver(this, "RestLife");
		//Add Notification Time
		NotificationCenter.DefaultCenter().AddObserver(this, "AddTime");
		NotificationCenter.DefaultCenter().AddObserver(this, "RestTime");
		//Add Notification RestCoin Buy
		NotificationCenter.DefaultCenter().AddObserver(this, "RestTotalCoin");
		//pause
		NotificationCenter.DefaultCenter().AddObserver(this, "PauseGame");
		//continue
		NotificationCenter.DefaultCenter().AddObserver(this, "ContinueGame");

		//Add Notification Changue Idioma
		NotificationCenter.DefaultCenter().AddObserver(this, "ChangueIdioma");
		
		
		// Loading runs before UpdateTextInfo, which writes Coin, still 0 here, into the coin text.
		LoadPlayerData();
		UpdateTextInfo();
		
	}

	/// <summary>
	/// Coin and IdiomaSelect are not written here. Coin belongs to one game, and the language is
	/// stored by ChangueIdioma. GamesPlays is kept beside GamesWins for the win percentage.
	/// </summary>
	private void SavePlayerData()
	{

		PlayerPrefs.SetInt("Life",Life);
		PlayerPrefs.SetInt("MaxCoin",MaxCoin);
		PlayerPrefs.SetInt("TotalCoin",TotalCoin);
		PlayerPrefs.SetInt("GameWins",GamesWins);
		PlayerPrefs.SetInt("GamesPlays",GamesPlays);
	}
	private void LoadPlayerData()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key. On a first run the coin totals, wins
		// and IdiomaSelect start at 0, and Life keeps the Life=3 initializer.
		Life = PlayerPrefs.GetInt ("Life",Life);
		MaxCoin = PlayerPrefs.GetInt ("MaxCoin");
		TotalCoin = PlayerPrefs.GetInt ("TotalCoin");
		GamesWins = PlayerPrefs.GetInt ("GameWins");
		GamesPlays = PlayerPrefs.GetInt ("GamesPlays");

		IdiomaSelect = PlayerPrefs.GetInt ("IdiomaSelect");
	}

	/// <summary>
	/// data.data must hold an int. Unlike the other fields, the language is written to PlayerPrefs
	/// at once. The help text changes only on the next UpdateTextAyuda, from StartGame or NewLevel.
	/// </summary>
	private void ChangueIdioma (Notification data)
	{
		IdiomaSelect=(int)data.data;
		PlayerPrefs.SetInt("IdiomaSelect",IdiomaSelect);

	}


	public void LoadCONFIG ()
	{
		// "as TextAsset" gives null when Resources/Config/CONFIG is missing or has another type,
		// and reading .text then throws.
		TextAsset configText = Resources.Load ("Config/CONFIG") as TextAsset;
		ProcessGameDataFromString(configText.text);
	}
	/// <summary>
	/// The countdown stops at its next check. A one-second wait already running still takes off its
	/// second before the next link sees EndGame.
	/// </summary>
	private void PauseGame()//pause
	{
		EndGame = true ;
	}
	
	private void ProcessGameDataFromString (string configText)
	{
		// Splitting on "\n" alone leaves a trailing "\r" on each row of a CRLF file; the Trim
		// below removes it.
		string[] rows = configText.Split (new string[]{"\n"}, System.StringSplitOptions.RemoveEmptyEntries);

		foreach(string row in rows)
		{
			
			// The trailing space keeps rows such as "Lifetime ..." from matching. Rows with any
			// other start are ignored.
			if (row.StartsWith ("Life "))
			{
				// "Life 5\r" becomes " 5\r" after Replace, then "5" after Trim, so Life is 5. A
				// value that is not an integer makes int.Parse throw FormatException.
				Life = int.Parse(row.Replace("Life","").Trim());
			}
			
		}
	}
	/// <summary>
	/// Returns to the menu state. Coin is dropped without being added to TotalCoin, since only a
	/// win in NewLevel adds it. With TypeCardToCollect at 0, the two ChangueSprite calls change
	/// nothing, so only the rank slots are cleared.
	/// </summary>
	private void ExitGame()//go menu
	{
		TypeCardToCollect=0;
		NumCardToCollect=0;

		Coin=0;
		EndGame = true ;
		TimeGame=350;
		ResetSpriteCardCollect ();
		ChangueSpriteInfoNextCardCollect ();
		ChangueSpriteInfoTypeCardCollect ();
		// Stores the current Life, totals, wins and GamesPlays, including the play counted by
		// StartGame.
		SavePlayerData();
	}
	private void AddTime(Notification data)
	{
		// data.data must hold an int. The time text is written by UpdateTextTime in the countdown,
		// because UpdateTextInfo writes only the coin text.
		TimeGame+=(int)(data.data);
		UpdateTextInfo();
	}
	private void RestTime(Notification data)
	{
		// The guard only blocks time already at 0 or below. TimeGame 3 minus 5 gives -2, and the
		// next countdown link sees <=0 and ends the game.
		if(TimeGame>0)
		{
			TimeGame-=(int)(data.data);
			UpdateTextInfo();
		}
	

	}
	
	
	private void AddCoin(Notification data)
	{
		
		// data.data must hold an int.
		Coin+=(int)(data.data);
		UpdateTextInfo();
	}
	private void RestCoin(Notification data)

	{
		// A coin count of 3 minus 5 becomes -2; nothing clamps it.
		if(Coin>0)
		{
			Coin-=(int)(data.data);
			UpdateTextInfo();
		}
		
		// Checked after the subtraction, so each call that leaves Coin at 0 or below, or finds it
		// there, posts one RestLife. Coin 5 minus 5 gives 0 and costs a life.
		if(Coin<=0)
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "RestLife",1 );
			
		}


		
	}
	
	private void RestTotalCoin(Notification data)
	{
		
		if(TotalCoin>0)
		{
			// The lowered total is written to PlayerPrefs only by the next SavePlayerData. A total
			// of 3 minus 5 becomes -2. UpdateTextInfo shows Coin, not this total.
			TotalCoin-=(int)(data.data);
			UpdateTextInfo();
		}
		
		// Only a total that was already 0 costs a life, so spending the last coins in the shop
		// takes none.
		else
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "RestLife",1 );
			
		}
		
		
		
	}
	private void AddLife(Notification data)
	{
		
		// Saved at once, so the extra life survives a restart.
		Life+=(int)(data.data);
		UpdateTextInfo();
		SavePlayerData();
	}
	private void RestLife(Notification data)
	{

		// Only a call that finds Life already at 0 ends the game. From 1, a call lowers Life to 0
		// with no GameOver, and the next call posts GameOver and SoundGameOver. Life is not
		// lowered below 0 by that branch, and each further call posts GameOver again.
		if(Life>0)
		{
			Life-=(int)(data.data);
			SavePlayerData();
		}
		else
		{
		
				SavePlayerData();
				NotificationCenter.DefaultCenter().PostNotification(this, "GameOver");
				NotificationCenter.DefaultCenter().PostNotification(this, "SoundGameOver");
			
			
		}
		UpdateTextInfo();
		

	}
	/// <summary>
	/// One link of the countdown: show the time, wait a second, take off one, then start the next
	/// link through Reiniciar. Each link checks EndGame and TypeGame only at its start.
	/// </summary>
	IEnumerator CountDown()
	{
		// StopAllCoroutines in ContinueGame relies on this being the only coroutine the class
		// starts.
		if(!EndGame && TypeGame==2)
		{
			if(TimeGame>0)
			{
				UpdateTextTime();
				yield return new WaitForSeconds(1);
				TimeGame--;
				// StartCoroutine runs the new link up to its first yield right away. From TimeGame
				// 1, this line drops it to 0, and the new link calls FinishGameTime, which resets
				// it to 350. The check below in this link then sees 350 and posts nothing, so
				// GameOver is posted once.
				Reiniciar();
			}
			
			// Also reached at a link's start when RestTime has already pushed the time to 0 or
			// below.
			if(TimeGame<=0)
			{
				FinishGameTime();
				UpdateTextTime();
					
			}
		}

		
	}


	void Reiniciar()
	{
		// In type 1 no new link starts, so the chain ends.
		if(TypeGame==2)
		{
			StartCoroutine(CountDown());
		}
	}
	
	void InitGameTime()
	{
		// ContinueGame, posted right after StartGame, starts the countdown; starting it here too
		// would run two chains and count two seconds a second.
		if(TypeGame==2)
		{
			EndGame=false;
		}
		
	}


	/// <summary>
	/// Registered with the other notifications and posted by other code to start or resume the
	/// timer. In type 1 it does nothing.
	/// </summary>
	void ContinueGame()
	{
		if(TypeGame==2)
		{
			EndGame = false ;
			// A link still waiting from before the pause would go on beside the new chain.
			StopAllCoroutines();
			StartCoroutine(CountDown());
		}

	}
	
	void FinishGameTime()
	{


			// Set first, so a link started later finds EndGame true and ends.
			EndGame = true ;
			
			// Reset before GameOver is posted, so the next game or a caller's UpdateTextTime shows
			// a full 350.
			TimeGame=350;
			NotificationCenter.DefaultCenter().PostNotification(this, "GameOver");

	
	
	}


	
	void UpdateTextInfo()
	{
		
		// GetComponent runs on each call and throws if TextCoin has no Text component.
		ObjectTextInfoCoinGame.GetComponent<Text> ().text = Coin.ToString();
	}
	void UpdateTextTime()
	{

		ObjectTextInfoTimeGame.GetComponent<Text> ().text = TimeGame.ToString();
	}

	/// <summary>
	/// data must hold an int game type. The counters are set before the sprite and help-text calls
	/// because those methods read them.
	/// </summary>
	private void StartGame(Notification TypeGameData)
	{
		TypeGame=(int)(TypeGameData.data);
		TypeCardToCollect = 1;
		NumCardToCollect = 1;
		// With NumCardToCollect at 1, the next call matches no case, so no rank slot is filled
		// yet. The slots are cleared only by ExitGame or at the end of a suit.
		ChangueSpriteInfoTypeCardCollect();
		ChangueSpriteInfoNextCardCollect ();
		TimeGame=350;
		UpdateTextInfo();
		UpdateTextAyuda();
		// Stored by the next SavePlayerData.
		GamesPlays++;
		if(TypeGame==1)
		{
			// In type 1 EndGame keeps its current value, and Reiniciar never restarts a chain.
			ObjectTextInfoTimeGame.SetActive(false);
		}
		if(TypeGame==2)
		{
			ObjectTextInfoTimeGame.SetActive(true);
			InitGameTime();
			UpdateTextTime();
		}
	}
	/// <summary>
	/// Chooses a text by language first and then by suit. A value outside 1–2 or 1–4 leaves the
	/// text unchanged.
	/// </summary>
	void UpdateTextAyuda ()
	{
		switch (IdiomaSelect) 
		{
		case 1:
			
			switch(TypeCardToCollect)
			{
			case 1:
				ObjTextAyuda.GetComponent<Text>().text = "Builds Lines of  Clover Start with A";
				break;
				
			case 2:
				ObjTextAyuda.GetComponent<Text>().text = "Build Lines of Pica Start with A";
				break;
			case 3:
				ObjTextAyuda.GetComponent<Text>().text = "Build Lines of Hearts Start with A";
				break;
			case 4:
				ObjTextAyuda.GetComponent<Text>().text = "Build Lines of Diamond Start with A";
				break;
			}
			
			break;
		case 2:
			
			switch(TypeCardToCollect)
			{
			case 1:
				ObjTextAyuda.GetComponent<Text>().text = "Construye Líneas  de Trébol Comienza por A";
				break;
				
			case 2:
				ObjTextAyuda.GetComponent<Text>().text = "Construye Líneas  de Picas Comienza por A";
				break;
			case 3:
				ObjTextAyuda.GetComponent<Text>().text = "Construye Líneas  de Corazones Comienza por A";
				break;
			case 4:
				ObjTextAyuda.GetComponent<Text>().text = "Construye Líneas  de Diamantes Comienza por A";
				break;
			}
			
			break;
			
			
		}


	}
	/// <summary>
	/// Advances one rank in the current suit, or finishes the suit when all ranks up to Q have been
	/// counted.
	/// </summary>
	private void NextCard ()
	{
		// Random.Range with int arguments excludes the upper bound, so efect is 1, 2 or 3. It is
		// drawn on each call but used only when a suit ends.
		int efect = Random.Range(1,4);
		// From 1, twelve calls raise the count to 13 and fill slots A through Q. The thirteenth
		// call finds 13 and goes to the else branch.
		if(NumCardToCollect<=12)
		{
			NumCardToCollect++;
				ChangueSpriteInfoNextCardCollect();							
		}
		else
		{
			// The effect prefab is placed at the world origin. Language 2 uses the prefabs ending
			// in "2", and any other language shows none.
			switch (IdiomaSelect)
			{

		
			case 1:

			switch (efect)
			{
			case 1:
				Instantiate (Resources.Load ("Prefabs/Efect/TextFantastic"), new Vector3 (0,0,0), Quaternion.identity);
				break;
				
			case 2:
				Instantiate (Resources.Load ("Prefabs/Efect/TextGood"), new Vector3 (0,0,0), Quaternion.identity);
				break;
			case 3:
				Instantiate (Resources.Load ("Prefabs/Efect/TextGreat"), new Vector3 (0,0,0), Quaternion.identity);
				break;
			}

				break;
			case 2:
			switch (efect)
			{
			case 1:
				Instantiate (Resources.Load ("Prefabs/Efect/TextFantastic2"), new Vector3 (0,0,0), Quaternion.identity);
				break;
				
			case 2:
				Instantiate (Resources.Load ("Prefabs/Efect/TextGood2"), new Vector3 (0,0,0), Quaternion.identity);
				break;
			case 3:
				Instantiate (Resources.Load ("Prefabs/Efect/TextGreat2"), new Vector3 (0,0,0), Quaternion.identity);
				break;
			}
				break;
			
			
			}

			// NewLevel runs before the reset, so on the fourth suit GameWins is posted while the
			// filled rank slots still show.
			NewLevel ();
			ResetSpriteCardCollect();
			// After a win TypeCardToCollect stays 4, so this reloads the Diamond symbols.
			ChangueSpriteInfoTypeCardCollect();

		}
	}
	/// <summary>
	/// Puts the Sprite/None image into all thirteen rank slots, K included.
	/// </summary>
	void ResetSpriteCardCollect ()
	{
	

		ObjectInfoNextCardColletA.GetComponent<Image>().sprite = Resources.Load("Sprite/None", typeof(Sprite)) as Sprite;
		ObjectInfoNextCardCollet2.GetComponent<Image>().sprite = Resources.Load("Sprite/None", typeof(Sprite)) as Sprite;
		ObjectInfoNextCardCollet3.GetComponent<Image>().sprite = Resources.Load("Sprite/None", typeof(Sprite)) as Sprite;
		ObjectInfoNextCardCollet4.GetComponent<Image>().sprite = Resources.Load("Sprite/None", typeof(Sprite)) as Sprite;
		ObjectInfoNextCardCollet5.GetComponent<Image>().sprite = Resources.Load("Sprite/None", typeof(Sprite)) as Sprite;
		ObjectInfoNextCardCollet6.GetComponent<Image>().sprite = Resources.Load("Sprite/None", typeof(Sprite)) as Sprite;
		ObjectInfoNextCardCollet7.GetComponent<Image>().sprite = Resources.Load("Sprite/None", typeof(Sprite)) as Sprite;
		ObjectInfoNextCardCollet8.GetComponent<Image>().sprite = Resources.Load("Sprite/None", typeof(Sprite)) as Sprite;
		ObjectInfoNextCardCollet9.GetComponent<Image>().sprite = Resources.Load("Sprite/None", typeof(Sprite)) as Sprite;
		ObjectInfoNextCardCollet10.GetComponent<Image>().sprite = Resources.Load("Sprite/None", typeof(Sprite)) as Sprite;
		ObjectInfoNextCardColletJ.GetComponent<Image>().sprite = Resources.Load("Sprite/None", typeof(Sprite)) as Sprite;
		ObjectInfoNextCardColletQ.GetComponent<Image>().sprite = Resources.Load("Sprite/None", typeof(Sprite)) as Sprite;
		ObjectInfoNextCardColletK.GetComponent<Image>().sprite = Resources.Load("Sprite/None", typeof(Sprite)) as Sprite;
	}
	/// <summary>
	/// NewLevel is posted before any counter changes, so its observers still see the suit just
	/// finished.
	/// </summary>
	private void NewLevel ()
	{
		NotificationCenter.DefaultCenter().PostNotification(this, "NewLevel");
		// Suits 1 to 3 move on to the next suit. Only the end of suit 4 counts as a win.
		if(TypeCardToCollect<=3)
		{
			TypeCardToCollect++;
			NumCardToCollect = 1;
			ChangueSpriteInfoTypeCardCollect();
			UpdateTextAyuda ();
		}
		else
		{
			// Computed once the win is counted, as float division. With 4 plays and 2 earlier wins
			// it gives 75; a first win in the first game gives 100.
			GamesWins++;
			PorcentGameWins=GamesWins*100f/GamesPlays;
			// MaxCoin only grows: a game with 40 coins after a best of 60 leaves it at 60.
			if(MaxCoin<Coin)
			{
				MaxCoin=Coin;
			}
			// Coin itself is not reset here; ExitGame and StartGame's callers handle that.
			TotalCoin+=Coin;
			SavePlayerData();
			NotificationCenter.DefaultCenter().PostNotification(this, "GameWins");
			NotificationCenter.DefaultCenter().PostNotification(this, "SoundGameWin");

		}
		
	}
	/// <summary>
	/// Fills only the slot for the current count and leaves the rest, so the row builds up one rank
	/// per NextCard. The four suit blocks differ only in sprite folder and name.
	/// </summary>
	void ChangueSpriteInfoNextCardCollect ()
	{

		
		if (TypeCardToCollect==1)
		{
			// A count of 1, or anything above 13, matches no case and changes nothing.
			switch (NumCardToCollect)
			{
				
				
			case 2:
				ObjectInfoNextCardColletA.GetComponent<Image>().sprite = Resources.Load("Sprite/Clover/CLOVER A", typeof(Sprite)) as Sprite;
				break;
				
				
				
			case 3:
				ObjectInfoNextCardCollet2.GetComponent<Image>().sprite = Resources.Load("Sprite/Clover/CLOVER 2", typeof(Sprite)) as Sprite;
				break;
				
			case 4:
				ObjectInfoNextCardCollet3.GetComponent<Image>().sprite = Resources.Load("Sprite/Clover/CLOVER 3", typeof(Sprite)) as Sprite;
				break;
				
			case 5:
				ObjectInfoNextCardCollet4.GetComponent<Image>().sprite = Resources.Load("Sprite/Clover/CLOVER 4", typeof(Sprite)) as Sprite;
				break;
				
			case 6:
				ObjectInfoNextCardCollet5.GetComponent<Image>().sprite = Resources.Load("Sprite/Clover/CLOVER 5", typeof(Sprite)) as Sprite;
				break;
				
			case 7:
				ObjectInfoNextCardCollet6.GetComponent<Image>().sprite = Resources.Load("Sprite/Clover/CLOVER 6", typeof(Sprite)) as Sprite;
				break;
				
			case 8:
				ObjectInfoNextCardCollet7.GetComponent<Image>().sprite = Resources.Load("Sprite/Clover/CLOVER 7", typeof(Sprite)) as Sprite;
				break;
				
			case 9:
				ObjectInfoNextCardCollet8.GetComponent<Image>().sprite = Resources.Load("Sprite/Clover/CLOVER 8", typeof(Sprite)) as Sprite;
				break;
				
			case 10:
				ObjectInfoNextCardCollet9.GetComponent<Image>().sprite = Resources.Load("Sprite/Clover/CLOVER 9", typeof(Sprite)) as Sprite;
				break;
				
			case 11:
				// Case n loads rank n-1: 11 fills the "10" slot and 12 the J slot.
				ObjectInfoNextCardCollet10.GetComponent<Image>().sprite = Resources.Load("Sprite/Clover/CLOVER 10", typeof(Sprite)) as Sprite;
				break;
				
			case 12:
				ObjectInfoNextCardColletJ.GetComponent<Image>().sprite = Resources.Load("Sprite/Clover/CLOVER J", typeof(Sprite)) as Sprite;
				break;
				
			case 13:
				ObjectInfoNextCardColletQ.GetComponent<Image>().sprite = Resources.Load("Sprite/Clover/CLOVER Q", typeof(Sprite)) as Sprite;
				break;
				

				
			}
			
		}
		
		
// PICA
		if (TypeCardToCollect==2)
		{
			switch (NumCardToCollect)
			{
			
				
			case 2:
				ObjectInfoNextCardColletA.GetComponent<Image>().sprite = Resources.Load("Sprite/Pica/PICA A", typeof(Sprite)) as Sprite;
				break;
				
				
				
			case 3:
				ObjectInfoNextCardCollet2.GetComponent<Image>().sprite = Resources.Load("Sprite/Pica/PICA 2", typeof(Sprite)) as Sprite;
				break;
				
			case 4:
				ObjectInfoNextCardCollet3.GetComponent<Image>().sprite = Resources.Load("Sprite/Pica/PICA 3", typeof(Sprite)) as Sprite;
				break;
				
			case 5:
				ObjectInfoNextCardCollet4.GetComponent<Image>().sprite = Resources.Load("Sprite/Pica/PICA 4", typeof(Sprite)) as Sprite;
				break;
				
			case 6:
				ObjectInfoNextCardCollet5.GetComponent<Image>().sprite = Resources.Load("Sprite/Pica/PICA 5", typeof(Sprite)) as Sprite;
				break;
				
			case 7:
				ObjectInfoNextCardCollet6.GetComponent<Image>().sprite = Resources.Load("Sprite/Pica/PICA 6", typeof(Sprite)) as Sprite;
				break;
				
			case 8:
				ObjectInfoNextCardCollet7.GetComponent<Image>().sprite = Resources.Load("Sprite/Pica/PICA 7", typeof(Sprite)) as Sprite;
				break;
				
			case 9:
				ObjectInfoNextCardCollet8.GetComponent<Image>().sprite = Resources.Load("Sprite/Pica/PICA 8", typeof(Sprite)) as Sprite;
				break;
				
			case 10:
				ObjectInfoNextCardCollet9.GetComponent<Image>().sprite = Resources.Load("Sprite/Pica/PICA 9", typeof(Sprite)) as Sprite;
				break;
				
			case 11:
				ObjectInfoNextCardCollet10.GetComponent<Image>().sprite = Resources.Load("Sprite/Pica/PICA 10", typeof(Sprite)) as Sprite;
				break;
				
			case 12:
				ObjectInfoNextCardColletJ.GetComponent<Image>().sprite = Resources.Load("Sprite/Pica/PICA J", typeof(Sprite)) as Sprite;
				break;
				
			case 13:
				ObjectInfoNextCardColletQ.GetComponent<Image>().sprite = Resources.Load("Sprite/Pica/PICA Q", typeof(Sprite)) as Sprite;
				break;
				
				
				
				
			}
			
		}


			// HEART
		if (TypeCardToCollect==3)
		{
			switch (NumCardToCollect)
			{
				
				
			case 2:
				ObjectInfoNextCardColletA.GetComponent<Image>().sprite = Resources.Load("Sprite/Heart/HEART A", typeof(Sprite)) as Sprite;
				break;
				
				
				
			case 3:
				ObjectInfoNextCardCollet2.GetComponent<Image>().sprite = Resources.Load("Sprite/Heart/HEART 2", typeof(Sprite)) as Sprite;
				break;
				
			case 4:
				ObjectInfoNextCardCollet3.GetComponent<Image>().sprite = Resources.Load("Sprite/Heart/HEART 3", typeof(Sprite)) as Sprite;
				break;
				
			case 5:
				ObjectInfoNextCardCollet4.GetComponent<Image>().sprite = Resources.Load("Sprite/Heart/HEART 4", typeof(Sprite)) as Sprite;
				break;
				
			case 6:
				ObjectInfoNextCardCollet5.GetComponent<Image>().sprite = Resources.Load("Sprite/Heart/HEART 5", typeof(Sprite)) as Sprite;
				break;
				
			case 7:
				ObjectInfoNextCardCollet6.GetComponent<Image>().sprite = Resources.Load("Sprite/Heart/HEART 6", typeof(Sprite)) as Sprite;
				break;
				
			case 8:
				ObjectInfoNextCardCollet7.GetComponent<Image>().sprite = Resources.Load("Sprite/Heart/HEART 7", typeof(Sprite)) as Sprite;
				break;
				
			case 9:
				ObjectInfoNextCardCollet8.GetComponent<Image>().sprite = Resources.Load("Sprite/Heart/HEART 8", typeof(Sprite)) as Sprite;
				break;
				
			case 10:
				ObjectInfoNextCardCollet9.GetComponent<Image>().sprite = Resources.Load("Sprite/Heart/HEART 9", typeof(Sprite)) as Sprite;
				break;
				
			case 11:
				ObjectInfoNextCardCollet10.GetComponent<Image>().sprite = Resources.Load("Sprite/Heart/HEART 10", typeof(Sprite)) as Sprite;
				break;
				
			case 12:
				ObjectInfoNextCardColletJ.GetComponent<Image>().sprite = Resources.Load("Sprite/Heart/HEART J", typeof(Sprite)) as Sprite;
				break;
				
			case 13:
				ObjectInfoNextCardColletQ.GetComponent<Image>().sprite = Resources.Load("Sprite/Heart/HEART Q", typeof(Sprite)) as Sprite;
				break;
				
				
			}
			
		}

				// DIAMOND

		if (TypeCardToCollect==4)
		{
			switch (NumCardToCollect)
			{
				
				
			case 2:
				ObjectInfoNextCardColletA.GetComponent<Image>().sprite = Resources.Load("Sprite/Diamond/DIAMOND A", typeof(Sprite)) as Sprite;
				break;
				
				
				
			case 3:
				ObjectInfoNextCardCollet2.GetComponent<Image>().sprite = Resources.Load("Sprite/Diamond/DIAMOND 2", typeof(Sprite)) as Sprite;
				break;
				
			case 4:
				ObjectInfoNextCardCollet3.GetComponent<Image>().sprite = Resources.Load("Sprite/Diamond/DIAMOND 3", typeof(Sprite)) as Sprite;
				break;
				
			case 5:
				ObjectInfoNextCardCollet4.GetComponent<Image>().sprite = Resources.Load("Sprite/Diamond/DIAMOND 4", typeof(Sprite)) as Sprite;
				break;
				
			case 6:
				ObjectInfoNextCardCollet5.GetComponent<Image>().sprite = Resources.Load("Sprite/Diamond/DIAMOND 5", typeof(Sprite)) as Sprite;
				break;
				
			case 7:
				ObjectInfoNextCardCollet6.GetComponent<Image>().sprite = Resources.Load("Sprite/Diamond/DIAMOND 6", typeof(Sprite)) as Sprite;
				break;
				
			case 8:
				ObjectInfoNextCardCollet7.GetComponent<Image>().sprite = Resources.Load("Sprite/Diamond/DIAMOND 7", typeof(Sprite)) as Sprite;
				break;
				
			case 9:
				ObjectInfoNextCardCollet8.GetComponent<Image>().sprite = Resources.Load("Sprite/Diamond/DIAMOND 8", typeof(Sprite)) as Sprite;
				break;
				
			case 10:
				ObjectInfoNextCardCollet9.GetComponent<Image>().sprite = Resources.Load("Sprite/Diamond/DIAMOND 9", typeof(Sprite)) as Sprite;
				break;
				
			case 11:
				ObjectInfoNextCardCollet10.GetComponent<Image>().sprite = Resources.Load("Sprite/Diamond/DIAMOND 10", typeof(Sprite)) as Sprite;
				break;
				
			case 12:
				ObjectInfoNextCardColletJ.GetComponent<Image>().sprite = Resources.Load("Sprite/Diamond/DIAMOND J", typeof(Sprite)) as Sprite;
				break;
				
			case 13:
				ObjectInfoNextCardColletQ.GetComponent<Image>().sprite = Resources.Load("Sprite/Diamond/DIAMOND Q", typeof(Sprite)) as Sprite;
				break;
				
			
			}
			
		}
	}

	
	/// <summary>
	/// Puts the symbol of the current suit into all three info images. A value outside 1–4 leaves
	/// them as they were.
	/// </summary>
	void ChangueSpriteInfoTypeCardCollect ()
	{
		switch (TypeCardToCollect)
		{
		case 1:
			
			
			// Resources.Load returns null for a missing asset, and the "as Sprite" cast then gives
			// a null sprite.
			ObjectInfoCardToCollect1.GetComponent<Image>().sprite = Resources.Load("Sprite/Clover/Clover", typeof(Sprite)) as Sprite;
			ObjectInfoCardToCollect2.GetComponent<Image>().sprite = Resources.Load("Sprite/Clover/Clover", typeof(Sprite)) as Sprite;
			ObjectInfoCardToCollect3.GetComponent<Image>().sprite = Resources.Load("Sprite/Clover/Clover", typeof(Sprite)) as Sprite;
			
			break;
			
		case 2:
			
			ObjectInfoCardToCollect1.GetComponent<Image>().sprite = Resources.Load("Sprite/Pica/Pica", typeof(Sprite)) as Sprite;
			ObjectInfoCardToCollect2.GetComponent<Image>().sprite = Resources.Load("Sprite/Pica/Pica", typeof(Sprite)) as Sprite;
			ObjectInfoCardToCollect3.GetComponent<Image>().sprite = Resources.Load("Sprite/Pica/Pica", typeof(Sprite)) as Sprite;
			break;
		case 3:
			
			ObjectInfoCardToCollect1.GetComponent<Image>().sprite = Resources.Load("Sprite/Heart/Heart", typeof(Sprite)) as Sprite;
			ObjectInfoCardToCollect2.GetComponent<Image>().sprite = Resources.Load("Sprite/Heart/Heart", typeof(Sprite)) as Sprite;
			ObjectInfoCardToCollect3.GetComponent<Image>().sprite = Resources.Load("Sprite/Heart/Heart", typeof(Sprite)) as Sprite;
			
			break;
		case 4:
			
			ObjectInfoCardToCollect1.GetComponent<Image>().sprite = Resources.Load("Sprite/Diamond/Diamond", typeof(Sprite)) as Sprite;
			ObjectInfoCardToCollect2.GetComponent<Image>().sprite = Resources.Load("Sprite/Diamond/Diamond", typeof(Sprite)) as Sprite;
			ObjectInfoCardToCollect3.GetComponent<Image>().sprite = Resources.Load("Sprite/Diamond/Diamond", typeof(Sprite)) as Sprite;
			
			break;
			
			
			
		}
		
		
		
		
		
		
	}




}
