/*
 * Splits a login message on SPLITETAG and stores its first four parts as the user ID, user name,
 * nickname and avatar.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using LuaInterface;

public class AccountBean {

	public const  string SPLITETAG = "@SPLITE@" ;
	public int mUserID ;
	public string mUserName ;
	public string mNickName ;
	public string mAvatar ;

	public AccountBean(){
	
	}

	//用于解析数据
	public void Inter(string message){
	
		if(message == string.Empty){
			Debug.LogError("Message Is Error !");
		}
		
		string[] disArry = Regex.Split( message, SPLITETAG,RegexOptions.IgnoreCase); 
		
		// Fewer than four parts, as from the empty message logged above, leave every field
		// unchanged.
		if(disArry.Length >= 4){

			mUserID   = int.Parse(disArry[0]);
			mUserName = disArry[1] ;
			mNickName = disArry[2] ;
			mAvatar   = disArry[3];

		}

	}
	
}
