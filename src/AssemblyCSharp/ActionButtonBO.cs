/*
 * Holds the data for one button on a message: position and scale as text, picture, colour, title,
 * body, the action kind and its action strings. Clone copies it for a given expiry time. Each
 * field starts at an empty string, -1, false or ActionType.none until a caller sets it.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

namespace AssemblyCSharp
{
public class ActionButtonBO
{
        /// <summary>
        /// Starts at -1 and keeps that value until ActionButtonID is set; Clone copies it
        /// unchanged.
        /// </summary>
        private  int _ActionButtonID=-1;
	     /// <summary>
	     /// Position and scale are stored as strings, not numbers, so whoever places the button has
	     /// to parse them; each starts empty.
	     /// </summary>
	     private string _X =string.Empty;
		 private string _Y =string.Empty;
		 private string _Z = string.Empty;
		 private string _ScaleX = string.Empty;
		 private string _ScaleY = string.Empty;
		 private string _ScaleZ = string.Empty;
		 
		 private string _Picture=string.Empty;
		 private ActionType _ActionType=ActionType.none;
		 private string _Action=string.Empty;
		 private string _NotAction=string.Empty;
		 private string _Color1=string.Empty;
		 private string _MessageTitle=String.Empty;
		 private string _MessageBody=String.Empty;
		 private bool isCheckBox=false;	
		 /// <summary>
		 /// TimeLeft is the only value Clone does not copy. It is recomputed for Time buttons only,
		 /// so a clone of any other kind has TimeSpan.Zero here.
		 /// </summary>
		 private TimeSpan _TimeLeft;

		 /// <summary>
		 /// Values are explicit and jump from Review=26 to CloseSpecialForShare=30. Any stored or
		 /// sent number must match these exact values, not positions in the list.
		 /// </summary>
		 public enum ActionType
		 {
	        Url=0,
	        Gift=1,
	        Store=2,
	        Pay=3,
	        Invite=4,
	        PostOnTheWall=5,
	        Close=6,
			Time=7,
		    like=8,
		    GoToLaval =9,
		    loginWithFacebook=10,
		    none=11,
		    Text=12,
		    TextPic=13,
		    Pic=14,
		    PicFriendGift=15, 
		    PicFriendInvite=16,
			TextFriendGift=17,
			TextFriendInvite=18,
			FrameFriendGift=19,
			FrameFriendInvite=20,
			ShareGoToLevel=21,
			CloseALL=22,
			CloseTime=23,
			GoToLobby=24,
			ApplyGift=25,
			Review=26,
			CloseSpecialForShare=30
		}
	
		public ActionButtonBO ()
		  {
		  }
		  /// <summary>
		  /// Copies every settable field into a new button. For a Time button, TimeLeft becomes
		  /// Expired minus the current local time. For example, an expiry 90 seconds from now gives
		  /// 00:01:30, and an expiry already past gives a negative span.
		  /// </summary>
		  public ActionButtonBO Clone(DateTime Expired)
		  {
			  ActionButtonBO ac=new ActionButtonBO();
			  ac.Action=this.Action ;
			  ac.ActionButtonID=this.ActionButtonID ;
			  ac.actionType=this.actionType ;
			  ac.IsCheckBox =this.IsCheckBox;
			  ac.MessageBody=this.MessageBody ;
			  ac.MessageTitle=this.MessageTitle ;
			  ac.NotAction=this.NotAction ;
			  ac.Picture=this.Picture ;
			  ac.Color1=this.Color1;
			  ac.ScaleX=this.ScaleX ;
			  ac.ScaleY=this.ScaleY ;
			  ac.ScaleZ=this.ScaleZ ;
			  ac.X=this.X ;
			  ac.Z=this.Z ;
			  ac.Y=this.Y ;
			  if  (ac.actionType==ActionType.Time )
			  ac.TimeLeft=Expired-DateTime.Now; 
			  return ac;
		  }	
	
		public string Picture
		{
			get { return _Picture;}
			set{_Picture=value;}
		}
		public string Color1
		{
			get { return _Color1;}
			set{_Color1=value;}
		}	
		public string Y
		{
			get { return _Y;} 
			set{_Y=value;}
		}
		public string X
		{
			get { return _X;}
			set{_X=value;}
		}
		public string Z
		{
			get { return _Z;}
			set{_Z=value;}
		}
		public string ScaleX
		{
			get { return _ScaleX;}
			set{_ScaleX=value;}
		}
		public string ScaleY
		{
			get { return _ScaleY;}
			set{_ScaleY=value;}
		}
		public string ScaleZ
		{
			get { return _ScaleZ;}
			set{_ScaleZ=value;}
		}
		public bool IsCheckBox
		{
			get { return isCheckBox;}
			set{ isCheckBox=value;}
		}
		
		public ActionType actionType
		{
			get { return _ActionType;}
			set{_ActionType=value;}
		}
		public string Action
		{
			get { return _Action;}
			set{_Action=value;}
		}
		public string NotAction
		{
			get { return _NotAction;}
			set{_NotAction=value;}
		}
		public string MessageTitle
		{
			get { return _MessageTitle;}
			set{_MessageTitle=value;}
		}

		public int ActionButtonID
		{
			get { return _ActionButtonID;}
			set{_ActionButtonID=value;}
		}
		public string MessageBody
		{
			get { return _MessageBody;}
			set{_MessageBody=value;}
		}
		public TimeSpan TimeLeft
		{
			get { return _TimeLeft;}
			set{_TimeLeft=value;}
		}
}
}
