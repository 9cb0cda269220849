/*
 * Plain data holders for the game: server address, top lists, coin effects, friend lists with
 * paging cursors, in-app bundles, slot-level settings, gifts, messages, win lines and star
 * benefits, plus the store assets passed to Soomla. Several classes carry XmlSerializer
 * attributes, so their XML shape follows those attributes and the public property names, and
 * members marked XmlIgnore are never read from or written to XML. MuffinRushAssets alone has
 * behaviour: its constructor fills a static pack dictionary from "id,price" strings, and
 * GetCurrencyPacks later reads that dictionary, so it returns an empty array until a constructor
 * has run.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace AssemblyCSharp
{
/// <summary>
/// Only IP and Port take part in XML, as attributes. Every other property is XmlIgnore, so after
/// deserialization it holds its default, 0 or null, until code sets it.
/// </summary>
[Serializable()]    
[XmlTypeAttribute(TypeName="AffiliatesBO")]
public class AffiliatesBO
{
  [XmlIgnore()]
  public int AffiliateID{get;set;}
	
  [XmlIgnore()]
  public string AffiliateDescription{get;set;}
	
  [XmlAttribute("IP")]
  public string IP{ get;set;}
	
  [XmlAttribute("Port")]
  public string Port{get;set;}
	
  [XmlIgnore()]
  public int GameTypeID{get;set;}

  [XmlIgnore()]
  public string GameTypeDescription{get;set;}
  
  [XmlIgnore()]
  public string AppId{get;set;}
  
  public AffiliatesBO ()
  {
  }
}


/// <summary>
/// Neither list is created here: both start null, so callers must assign them before adding to
/// them. With no XmlAttribute on any member, XmlSerializer writes each public property as a child
/// element.
/// </summary>
[Serializable]	
[XmlTypeAttribute(TypeName="BestResultTopListBO")]
public class BestResultTopListBO
{
	List<UserClientBO> top3=null;

	public List<UserClientBO> Top3
	{
		get { return top3;}
	     set{top3=value;}
	}	
		
	List<UserClientBO> _BestResult;
	
	public List<UserClientBO> BestResult
	{
		get { return _BestResult;}
	     set{_BestResult=value;}
	}	
		
    /// <summary>
    /// From starts at 1 rather than 0 and changes only when a caller sets it.
    /// </summary>
    long from=1;
	public long From
	{
		get { return from;}
		set{ from=value;}
	}
}
/// <summary>
/// The constructor copies its four arguments into public fields without checks, so a negative
/// amount or coin count is stored as given.
/// </summary>
public class CreateCoinBO
{
	public float x;
	public float y;
	public long winpot;
	public int numcoin;
    public	CreateCoinBO (float X,float Y, long Winpot, int Numcoin)
    {
		        x=X;
		        y=Y;
		        winpot=Winpot;
		        numcoin =Numcoin;
    }
}
public class FacebookFriendBO
{
		
		public FacebookFriendBO (string JSON)
		{
		}
		public class Data
		{
		    public Data ()
		    {
		    }
		    public bool is_silhouette {get;set;}
		    public string url {get;set;}
		}
		
		public class Picture
		{
		    public Picture ()
		    {
		    }
		    public Data data { get; set;}
		}
		
		public class Datum
		{
		    public Datum ()
		    {
		    }
		    public string id { get; set;}
		    public string name { get; set;}
		    public Picture picture { get; set;}
		}
		
		public class Cursors
		{
		    public Cursors ()
		    {
		    }
		    public string before { get; set;}
		    public string after { get; set;}
		}
		
		public class Paging
		{
		    public Paging ()
		    {
		    }
		    public Cursors cursors { get; set;}
		}
		
		/// <summary>
		/// Top of the nested shape. data holds Datum entries, each with id, name and a Picture
		/// whose data gives url and is_silhouette. paging.cursors holds the before and after
		/// strings. Property names are lower case, so any name-based mapper must match keys in
		/// exactly this spelling.
		/// </summary>
		public class RootObject
		{
		    public RootObject ()
		    {
		    }
		    public List<Datum> data { get; set;}
		    public Paging paging { get; set;}
		}

}
/// <summary>
/// UserID starts at -1 and Friends at an empty list, so Friends is null only if a caller assigns
/// null.
/// </summary>
public class FriendListinfoBO
{
	private long _UserID=-1;
	private List<UserClientBO> _Friends=new List<UserClientBO>();

	public long UserID
	{
	       get	{return _UserID;}
	       set	{_UserID=value;}
	}
	public List<UserClientBO> Friends
	{
	       get	{return _Friends;}
	       set	{_Friends=value;}
	}
public FriendListinfoBO ()
  {
  }

}
/// <summary>
/// Serialized under the XML type name FacebookBundleSlots, not the class name. Level and StarUp are
/// attributes and StarPercent is skipped. The other public read/write properties become child
/// elements, including FacebookDescription with the value its getter returns.
/// </summary>
[Serializable]	
[XmlTypeAttribute(TypeName="FacebookBundleSlots")]
public class InAppBundleFacebookSlotsBO
{
 private int _ProductKey;
 private bool _IsActive=false;
 private string _Picture;
 private string _SmallPicture;
 private string _BundleID=string.Empty;
 private string _BundlePrice=string.Empty;
 /// <summary>
 /// Chip amount, BundleType, AdditionalAmount, StarPoint and IsSelected start at -1, while
 /// ProductKey, StarPercent, StarUp and Level start at 0. A missing XML element leaves these
 /// starting values in place.
 /// </summary>
 private long _BundleChipsAmount=-1;
 private string _FacebookDescription=String.Empty;
 private string _BundleDescription=String.Empty;
 private int _BundleType=-1;
 private string _FullDescription=String.Empty;
 private int _StarPercent;
 /// <summary>
 /// Defaults to DateTime.MaxValue, so until it is set it is later than any real date.
 /// </summary>
 private DateTime _SaleEnd=DateTime.MaxValue;
 private string _SaleDescription=string.Empty;
 private int _StarUp;
 private long _AdditionalAmount=-1;
 private int _Level;
 private long _StarPoint=-1;
 private string _FacebookPrice=string.Empty;
 private int _IsSelected=-1 ;
 
 [XmlAttribute("Level")]
public int Level
{
	get {return _Level;}
	set {_Level=value;}	
}
 
[XmlAttribute("StarUp")]
public int StarUp
{
	get {return _StarUp;}
	set {_StarUp=value;}	
}
 
[XmlIgnore()]
public int StarPercent
{
	get {return _StarPercent;}
	set {_StarPercent=value;}	
}
public long StarPoint
{
	get {return _StarPoint;}
	set {_StarPoint=value;}	
}
public long AdditionalAmount
{
	get {return _AdditionalAmount;}
	set {_AdditionalAmount=value;}	
}

public long BundleChipsAmount
{
	get {return _BundleChipsAmount;}
	set {_BundleChipsAmount=value;}	
}

public bool IsActive
{
	get {return _IsActive;}
	set {_IsActive=value;}	
}

public string SmallPicture
{
	get {return _SmallPicture;}
	set {_SmallPicture=value;}	
}

public int ProductKey
{
	get {return _ProductKey;}
	set {_ProductKey=value;}	
}
 
public string BundleID
{
	get {return _BundleID;}
	set {_BundleID=value;}	
}
 
public string BundlePrice
{
	get {return _BundlePrice;}
	set {_BundlePrice=value;}	
}
 
public string SaleDescription
{
	get {return _SaleDescription;}
	set {_SaleDescription=value;}	
}  
public string BundleDescription
{
	get {return _BundleDescription;}
	set {_BundleDescription=value;}	
}  
/// <summary>
/// Reading returns SaleDescription whenever that is neither null nor empty, and otherwise the
/// stored description. The setter only writes the stored description, so the value read back can
/// differ from the value set. For example, with SaleDescription "Sale" the getter returns "Sale";
/// with it empty, the getter returns whatever was last set here.
/// </summary>
public string FacebookDescription
{
	get {
		if (_SaleDescription==string.Empty || _SaleDescription==null)
			return  _FacebookDescription;
		else
		  return _SaleDescription;
		}
	set {_FacebookDescription=value;}	
}  
public int BundleType
{
	get {return _BundleType;}
	set {_BundleType=value;}	
}
public string FullDescription
{
	get {return _FullDescription;}
	set {_FullDescription=value;}	
}
 
public string Picture
{
	get {return _Picture;}
	set {_Picture=value;}	
}
public DateTime SaleEnd
{
	get {return _SaleEnd;}
	set {_SaleEnd=value;}
}

public string FacebookPrice
{
	get {return _FacebookPrice;}
	set {_FacebookPrice=value;}	
}


public int IsSelected
{
 	get {return _IsSelected;}
	set {_IsSelected=value;}	
}

public InAppBundleFacebookSlotsBO ()
  {
  }
 

}


/// <summary>
/// Serialized under the type name Bundle. No member carries XmlAttribute, so every public
/// read/write property becomes a child element, and Picture and SmallPicture, as byte arrays, are
/// written as base64 text.
/// </summary>
[Serializable]	
[XmlTypeAttribute(TypeName="Bundle")]
public class InAppBundleBO
{
 private int _ProductKey;
 private bool _IsActive=false;
 private byte[] _Picture;
 private byte[] _SmallPicture;
 private string _PictureURL;
 private string _SmallPictureURL;
 private string _BundleID=string.Empty;
 private string _BundlePrice=string.Empty;
 private long _BundleChipsAmount=-1;
 private string _BundleDescription=String.Empty;
 private int _BundleType=-1;
 /// <summary>
 /// Starting values: ChipFillTo and ChipMin 0, SubscribtionLifeTime -1, Multiplier 1, ChipOneTime
 /// 0, DayUpdateChip 1. XmlSerializer builds the object with the parameterless constructor, so
 /// these values stay whenever the XML leaves an element out.
 /// </summary>
 private long _ChipFillTo;
 private int _SubscribtionLifeTime=-1;
 private long _ChipMin;
 private int _Multiplier=1;
 private int _Level;
 private long _ChipOneTime=0;
 private int _DayUpdateChip=1;
 private string _FullDescription=String.Empty;
 private string _AppId=String.Empty;
 private int _IsSelected=-1 ; 
          
public string AppId
{
	get {return _AppId;}
	set {_AppId=value;}	
}     

public byte[] Picture
{
	get {return _Picture;}
	set {_Picture=value;}	
}

public byte[] SmallPicture
{
	get {return _SmallPicture;}
	set {_SmallPicture=value;}	
}
 
public long BundleChipsAmount
{
	get {return _BundleChipsAmount;}
	set {_BundleChipsAmount=value;}	
}
public string BundleDescription
{
	get {return _BundleDescription;}
	set {_BundleDescription=value;}	
}
 
public string BundleID
{
	get {return _BundleID;}
	set {_BundleID=value;}	
}
 
public string BundlePrice
{
	get {return _BundlePrice;}
	set {_BundlePrice=value;}	
}
public int BundleType
{
	get {return _BundleType;}
	set {_BundleType=value;}	
}

public long ChipFillTo
{
	get {return _ChipFillTo;}
	set {_ChipFillTo=value;}	
}
public long ChipMin
{
	get {return _ChipMin;}
	set {_ChipMin=value;}	
}

public long ChipOneTime
{
	get {return _ChipOneTime;}
	set {_ChipOneTime=value;}	
}
public int DayUpdateChip
{
	get {return _DayUpdateChip;}
	set {_DayUpdateChip=value;}	
}
public string FullDescription
{
	get {return _FullDescription;}
	set {_FullDescription=value;}	
}
 
public bool IsActive
{
	get {return _IsActive;}
	set {_IsActive=value;}	
}
public int Multiplier
{
	get {return _Multiplier;}
	set {_Multiplier=value;}	
}
public int Level
{
	get {return _Level;}
	set {_Level=value;}	
}

public string PictureURL
{
	get {return _PictureURL;}
	set {_PictureURL=value;}	
}
public int ProductKey
{
	get {return _ProductKey;}
	set {_ProductKey=value;}	
}

public string SmallPictureURL
{
	get {return _SmallPictureURL;}
	set {_SmallPictureURL=value;}	
}
public int SubscribtionLifeTime
{
	get {return _SubscribtionLifeTime;}
	set {_SubscribtionLifeTime=value;}	
}


public int IsSelected
{
 	get {return _IsSelected;}
	set {_IsSelected=value;}	
}

public InAppBundleBO ()
  {
  }
 

}
/// <summary>
/// Level, TotalLines, BetingLine and BetPerLine all start at 1 and Jackpot at 100, so a new
/// instance never has zero lines or a zero bet before callers set them.
/// </summary>
public class LevelGruopSlotInfoBo
{
	private int _Level=1;
	public int Level
	{
	       get	{return _Level;} 
	       set	{_Level=value;}
	}
	private int _TotalLines=1;
	public int TotalLines
	{
	       get	{return _TotalLines;}
	       set	{_TotalLines=value;}	
	}
	private int _BetingLine=1;
	public int BetingLine
	       {
	       get	{return _BetingLine;}
	       set	{_BetingLine=value;}	
	}
	private int _BetPerLine=1;
	public int BetPerLine
	       {
	       get	{return _BetPerLine;}
	       set	{_BetPerLine=value;}	
	}
	private long _Jackpot=100;
	public long Jackpot
	       {
	       get	{return _Jackpot;}
	       set	{_Jackpot=value;}	
	}
public LevelGruopSlotInfoBo ()
  {
  }

}
/// <summary>
/// Every public property is an XML attribute. GiftType is written by enum member name, such as
/// Cash, rather than by number, as XmlSerializer does for enums.
/// </summary>
[Serializable()]	
	[XmlTypeAttribute(TypeName="MyGiftBO")]
	public class MyGiftBO
	{
	    [XmlAttribute("Description")]
		public string Description
		{
		      get	{ return _Description;	}
		      set	{_Description =value;}
		}
	    [XmlAttribute("Nickname")]
		public string Nickname
		{
		      get	{ return _Nickname;	}
		      set	{_Nickname =value;}
		}
	    [XmlAttribute("isGiftBack")]
		public  bool isGiftBack
		{
		      get	{ return _isGiftBack;	}
		      set	{_isGiftBack =value;}
		}
		
		 [XmlAttribute("PicUrl")]
		public string PicUrl
		{
		      get	{ return _PicUrl;	}
		      set	{_PicUrl =value;}
		}
		 [XmlAttribute("FacebookID")]
		public string FacebookID
		{
		      get	{ return _FacebookID;	}
		      set	{_FacebookID =value;}
		}
		
		 [XmlAttribute("GiftID")]
		public int GiftID
		{
		      get	{ return _GiftID;	}
		      set	{_GiftID =value;}
		}
		
		[XmlAttribute("GiftType")]
		public 	GiftShareResponseBO.GiftTypes GiftType
		{
		      get	{ return _GiftType;	}
		      set	{_GiftType =value;}
		}
		
		[XmlAttribute("GiftUserId")]
		public int GiftUserId
		{
		      get	{ return _GiftUserId;	}
		      set	{_GiftUserId =value;}
		}
		
		 [XmlAttribute("UserID")]
		public long UserID
		{
		      get	{ return _UserID;	}
		      set	{_UserID =value;}
		}
		
		 [XmlAttribute("UserPictureUrl")]
		public string UserPictureUrl
		{
		      get	{ return _UserPictureUrl;	}
		      set	{_UserPictureUrl =value;}
		}
		 [XmlAttribute("Multiplier")]
		public int Multiplier
		{
		      get { return _Multiplier; }
		      set { _Multiplier =value; }
		}
		
		int _GiftUserId; 
		int _GiftID;
		long _UserID;
		bool _isGiftBack;
		/// <summary>
		/// Starts at notResolt, the 0 value, so a gift whose type is never set reads as notResolt.
		/// </summary>
		GiftShareResponseBO.GiftTypes _GiftType=GiftShareResponseBO.GiftTypes.notResolt;
		
		string _FacebookID=string.Empty;
		string _PicUrl=string.Empty;
		string _Nickname=string.Empty;
		string _Description=string.Empty;
		string _UserPictureUrl=string.Empty;
		/// <summary>
		/// Multiplier starts at -1, and every string field starts empty rather than null.
		/// </summary>
		int _Multiplier= -1;		
}

/// <summary>
/// Until they are set, MessageReadDat and Expired are later than any real time, and
/// MessageCreationDate is earlier. Action starts as an empty list. Most fields are protected so
/// subclasses can reach them, but _Expired and _Group are private, so subclasses must go through
/// Expired and Group.
/// </summary>
public class MessageBO
        {
	
              protected  long _MessageID=-1 ;  
              protected  long _UserIDTo=-1; 
              protected  string _MessageTitle=string.Empty;
              protected  string _Picture;
              protected  DateTime _MessageCreationDate=System.DateTime.MinValue;
              protected  string _MessageBody=string.Empty;
              protected  long _UserIDFrom=-1;
              protected  List<ActionButtonBO> _Action=new List<ActionButtonBO>() ;
              protected  DateTime _MessageReadDate=System.DateTime.MaxValue; 
              private    DateTime _Expired=System.DateTime.MaxValue; 
              protected  MessageType _MessageType;
              int  _Group;
		
		/// <summary>
		/// Values are explicit and skip 5 and 6, so stored numbers must match these values, not
		/// positions in the list.
		/// </summary>
		public enum MessageType
	   	  {
	        Simple=0,
	        SendGifts=1,
	        InviteFriends=2,
	        Tutorial=3,
	        LoginCount=4,
			Private=7,
			System=8,
			RoundsNumber=9,
		    FirstTimeLoginPopUp=10,
		    PopRoundsNumber=11
		  }		
		
		public int Group
		{
		      get { return _Group; }
		      set { _Group=value; }
		}
		
		public MessageType messageType
		{
		      get { return _MessageType; }
		      set { _MessageType=value; }
		}
		public DateTime Expired
		{
		      get { return _Expired; }
		      set { _Expired=value; }
		}
		public long UserIDFrom
		{
		      get { return _UserIDFrom; }
		      set { _UserIDFrom=value; }
		}

		public long UserIDTo
		{
		      get { return _UserIDTo; }
		      set { _UserIDTo=value; }
		}

		public string Picture
		{
		      get { return _Picture; }
		      set { _Picture=value; }
		}

		public string MessageTitle
		{
		      get { return _MessageTitle; }
		      set { _MessageTitle=value; }
		}

		public DateTime MessageCreationDate
		{
		       get { return _MessageCreationDate; }
		       set { _MessageCreationDate=value; }
		}
	
		public string MessageBody
		{
		      get { return _MessageBody; }
		      set { _MessageBody=value; }
		}

		public List<ActionButtonBO> Action
		{
		      get { return _Action; }
		      set { _Action=value; }
		}

		/// <summary>
		/// Reads and writes _MessageReadDate. The property name stands as written, so callers must
		/// use this spelling.
		/// </summary>
		public DateTime MessageReadDat
		{
		      get { return _MessageReadDate; }
		      set { _MessageReadDate=value; }
		}

		/// <summary>
		/// The only virtual member, so a subclass can replace how MessageID is stored or computed.
		/// </summary>
		public virtual long MessageID
		{
		      get { return _MessageID; }
		      set { _MessageID=value; }
		}
}
/// <summary>
/// Amount, ProductKey and GiftType are XML attributes. MessageID and UserId are XmlIgnore, so they
/// stay 0 after deserialization until the caller sets them.
/// </summary>
[Serializable]	
[XmlTypeAttribute(TypeName=" GiftShareResponse")]
public class GiftShareResponseBO
{
	int _ProductKey ;
	GiftTypes _GiftType;
	
	/// <summary>
	/// notResolt is 0, so an instance whose GiftType attribute is absent ends up with notResolt.
	/// </summary>
	public enum GiftTypes
    {
      notResolt=0,  
      Cash=1,
      FreeSpin=2,
      WheelOfFortune=3
    }
	long _Amount;
	long _UserId;
	long _MessageID;
	
	public GiftShareResponseBO ()
	{
		
	}
	[XmlIgnore()]
	public long MessageID
	{
		get {return _MessageID ;}
		set {_MessageID =value;}
	}
	[XmlIgnore()]
	public long UserId
	{
		get {return _UserId ;}
		set {_UserId =value;}
	}
	
	[XmlAttribute("Amount")]
	public long Amount
	{
		get {return _Amount ;}
		set {_Amount =value;}
	}
	[XmlAttribute("ProductKey")]
	public int ProductKey
	{			
		get {return _ProductKey ;}
		
		set {_ProductKey =value;}
	}
	[XmlAttribute("GiftType")]
	public	GiftTypes GiftType
	{
		get {return _GiftType ;}
		set {_GiftType =value;}
	}
}
/// <summary>
/// All three collections start null, so callers must create them before use. The dictionary maps an
/// int key to a list of WinAnnouncement, and LineOn and LineIBet are lists of ints.
/// </summary>
public class ShowWinLineBO
{
	
	private Dictionary<int,List<WinAnnouncement>> _LineShowWinAnnouncement;
			
	public Dictionary<int,List<WinAnnouncement>>  LineShowWinAnnouncement
	{
		get {return _LineShowWinAnnouncement;}
		set {_LineShowWinAnnouncement=value;}	
	}
	
	private List<int> _LineOn;
	public List<int> LineOn
	{
		get {return _LineOn;}
		set {_LineOn=value;}	
	}
	
	private List<int> _LineIBet;
	public	List<int> LineIBet
	{
		get {return _LineIBet;}
		set {_LineIBet=value;}	
	}

}

	/// <summary>
	/// Stores the amount and speed exactly as given, in public mutable fields.
	/// </summary>
	public class SpeedAmountBO
	{
	  public long amout;
	  public int spide;
		public SpeedAmountBO (long Amount,int speed)
		{
			amout=Amount;
			spide=speed;
		}
	}
/// <summary>
/// No member carries XmlAttribute, so XmlSerializer writes each public property as a child element,
/// Benefit by its enum name. Invisble starts at -1, Benefit at none and each star string empty.
/// </summary>
[Serializable()]	
[XmlTypeAttribute(TypeName="StarBO")]
public class StarBO
{
private BenefitType _Benefit;	
     
private string _Star1=string.Empty;
private string _Star2=string.Empty;
private string _Star3=string.Empty;
private string _Star4=string.Empty;
private string _Star5=string.Empty;
private string _Info_Text=string.Empty;
private int _Invisble=-1;

/// <summary>
/// Values run 0 to 14 with no gaps, so a stored number maps to the member at the same position.
/// </summary>
public enum BenefitType
{
	none=0,
	STARSNextLevelPoints=1,
	CoinsPurchase=2,
	JackpotBonus=3,
	StarsPoints=4,
	LevelPoints=5,
	DailyBonus=6,
	FreeCoinsGift=7,
	ShareGift=8,
	Package1=9,
	Package2=10,
	Package3=11,
	Package4=12,
	Package5=13,
	Package6=14
}

 public int Invisble
    {
	      get	{ return _Invisble;	}
	      set	{_Invisble =value; }
	}

     public string Info_Text
    {
	      get	{ return _Info_Text;	}
	      set	{_Info_Text =value; }
	}

            public string Star5
    {
	      get	{ return _Star5;	}
	      set	{_Star5 =value; }
	}
	            public string Star1
    {
	      get	{ return _Star1;	}
	      set	{_Star1 =value; }
	}
		            public string Star4
    {
	      get	{ return _Star4;	}
	      set	{_Star4 =value; }
	}
	
		            public string Star3
    {
	      get	{ return _Star3;	}
	      set	{_Star3 =value; }
	}
		            public string Star2
    {
	      get	{ return _Star2;	}
	      set	{_Star2 =value; }
	}

		
		public BenefitType Benefit
		{
		      get	{ return _Benefit;	}
		      set	{_Benefit =value; }
		}
}
	/// <summary>
	/// Implements Soomla's IStoreAssets. It offers one currency, four single-use goods priced in
	/// that currency, one category listing those goods, and currency packs built by the
	/// constructor. All of these are static fields, so every instance hands back the same objects.
	/// </summary>
	public class MuffinRushAssets : Soomla.Store.IStoreAssets 
	{
	  
	  /// <summary>
	  /// Each good's price and each pack refer to MUFFIN_CURRENCY_ITEM_ID, and GENERAL_CATEGORY
	  /// lists the four good IDs. Changing one of these values changes that item's ID everywhere it
	  /// is used.
	  /// </summary>
	  public const string MUFFIN_CURRENCY_ITEM_ID = "currency";
	  public const string MUFFINCAKE_ITEM_ID = "fruit_cake";
	  public const string PAVLOVA_ITEM_ID = "pavlova";
	  public const string CHOCLATECAKE_ITEM_ID = "chocolate_cake";
	  public const string CREAMCUP_ITEM_ID = "cream_cup";

	  //currency dictionary
	  public static Dictionary<string,Soomla.Store.VirtualCurrencyPack> VirtualCurrencyPackBundel = new Dictionary<string,Soomla.Store.VirtualCurrencyPack>();


	 
	  //currencies
	  public static Soomla.Store.VirtualCurrency MUFFIN_CURRENCY = new Soomla.Store.VirtualCurrency(
	    "Muffins",                              // name
	    string.Empty,                                        // description
	    MUFFIN_CURRENCY_ITEM_ID                          // item id
	    );


	  
	  //virtual goods
	  public static Soomla.Store.VirtualGood MUFFINCAKE_GOOD = new Soomla.Store.SingleUseVG(
	    "Fruit Cake",                                         // name
	    "Customers buy a double portion on each purchase of this cake", // description
	    MUFFINCAKE_ITEM_ID,                                        // item id
	    new Soomla.Store.PurchaseWithVirtualItem(MUFFIN_CURRENCY_ITEM_ID, 225));  // the currency used to purchase this item

	  /// <summary>
	  /// Like the good above it, each good is single-use and priced in the one currency: 175 here,
	  /// 250 for chocolate cake and 50 for cream cup.
	  /// </summary>
	  public static Soomla.Store.VirtualGood PAVLOVA_GOOD = new Soomla.Store.SingleUseVG(
	    "Pavlova",                                         // name
	    "Gives customers a sugar rush and they call their friends", // description
	    PAVLOVA_ITEM_ID,                                        // item id   
	    new Soomla.Store.PurchaseWithVirtualItem(MUFFIN_CURRENCY_ITEM_ID, 175));  // the currency used to purchase this item

	  public static Soomla.Store.VirtualGood CHOCLATECAKE_GOOD = new Soomla.Store.SingleUseVG(
	    "Chocolate Cake",                                         // name
	    "A classic cake to maximize customer satisfaction", // description
	    CHOCLATECAKE_ITEM_ID,                                        // item id
	    new Soomla.Store.PurchaseWithVirtualItem(MUFFIN_CURRENCY_ITEM_ID, 250));  // the currency used to purchase this item

	  public static Soomla.Store.VirtualGood CREAMCUP_GOOD = new Soomla.Store.SingleUseVG(
	    "Cream Cup",                                         // name
	    "Increase bakery reputation with this original pastry", // description
	    CREAMCUP_ITEM_ID,                                        // item id
	    new Soomla.Store.PurchaseWithVirtualItem(MUFFIN_CURRENCY_ITEM_ID, 50));  // the currency used to purchase this item

	  //categories
	  public static Soomla.Store.VirtualCategory GENERAL_CATEGORY = new Soomla.Store.VirtualCategory(
	    "General", new System.Collections.Generic.List<string>(new string[] {MUFFINCAKE_ITEM_ID,PAVLOVA_ITEM_ID,CHOCLATECAKE_ITEM_ID, CREAMCUP_ITEM_ID})
	    );
	  
	  /// <summary>
	  /// Entries go into the shared static dictionary, never into per-instance state. A second
	  /// instance adds to or overwrites the packs left by the first instead of starting fresh, and
	  /// a null list throws when the foreach starts.
	  /// </summary>
	  public MuffinRushAssets (List<string> bundel)
	  {
		    
		foreach(String packName in bundel)
		{
			String[] packSplit = packName.Split (',');
				
		  // Each entry must be "id,price" with at least one comma, or packSplit[1] throws. Quotes
		  // are stripped from the id, which then serves as name, description, item id and market
		  // product id. Every pack grants 1000 of the one currency. For example, "\"pack_a\",0.99"
		  // becomes id pack_a at price 0.99. double.Parse reads the price with '.' as the decimal
		  // separator in every culture, and text it cannot read throws FormatException.
		  Soomla.Store.VirtualCurrencyPack packEasy = new Soomla.Store.VirtualCurrencyPack(
				packSplit[0].Replace("\"", string.Empty), 
				packSplit[0].Replace("\"", string.Empty), 
				packSplit[0].Replace("\"", string.Empty), 
				1000, // amount
				MUFFIN_CURRENCY_ITEM_ID, // currency id
				new Soomla.Store.PurchaseWithMarket(packSplit [0].Replace("\"", string.Empty), double.Parse(packSplit[1], System.Globalization.CultureInfo.InvariantCulture)));
		  
		  // The key is the whole raw entry, price included. The same id at two prices gives two
		  // packs, and an identical entry repeated replaces the earlier pack.
		  VirtualCurrencyPackBundel[packName] = packEasy;
		}		

	  }
	  
	  public int GetVersion() {
	    return 0;
	  }
	  
	  public Soomla.Store.VirtualCurrency[] GetCurrencies() {
	    return new Soomla.Store.VirtualCurrency[]{MUFFIN_CURRENCY};
	  }
	  
	  /// <summary>
	  /// Each call builds a new array holding the same static good objects, so changing an element
	  /// changes it for every caller.
	  /// </summary>
	  public Soomla.Store.VirtualGood[] GetGoods()  {
	    return new Soomla.Store.VirtualGood[]{MUFFINCAKE_GOOD, PAVLOVA_GOOD, CHOCLATECAKE_GOOD, CREAMCUP_GOOD};
	  }

	  /// <summary>
	  /// Builds a new array from the static dictionary's values on every call, so editing the array
	  /// does not change the dictionary. The order follows Dictionary enumeration, which is not
	  /// guaranteed.
	  /// </summary>
	  public Soomla.Store.VirtualCurrencyPack[] GetCurrencyPacks() {
		
		List<Soomla.Store.VirtualCurrencyPack> packs = new List<Soomla.Store.VirtualCurrencyPack> (VirtualCurrencyPackBundel.Values);

		return packs.ToArray ();

	  }
	  
	  public Soomla.Store.VirtualCategory[] GetCategories() {
	    return new Soomla.Store.VirtualCategory[]{GENERAL_CATEGORY};
	  }
	};
}
