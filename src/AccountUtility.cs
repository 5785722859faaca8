/*
 * Static helpers for the account flow: they check an account ID and a password and return a
 * localized error message from DBManager, or an empty string when the input passes. They copy a
 * server UserAccountInfo into UserDataManager, or load dummy data when no account is registered.
 * They also turn a string into a lowercase hex SHA-1 digest.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using GOSRun;

public class AccountUtility {

	/// <summary>
	/// Any instance creation throws, so callers use only the static methods.
	/// </summary>
	public AccountUtility() {
		throw new UnityException("static");
	}

	/// <summary>
	/// Returns the first failing rule's message in this order: length, allowed characters, spaces;
	/// an empty result means the ID is valid.
	/// </summary>
	public static string GetInvalidMessageForAccount(string _account) {
		string resultMessage = string.Empty;
		int accountLength = _account.Length;
		// Each index returned by GetOtherCharacterIndex adds one to the length, so those
		// characters count twice; e.g. a 5-character ID with one such character counts as 6 and
		// passes the length check.
		accountLength += StringUtility.GetOtherCharacterIndex(_account).Count; 
		
		if (6 > accountLength || accountLength > 18) {
			resultMessage = DBManager.Instance.GetStringData(228); //IDが6～18文字ではありません	
		} 
		else if (!StringUtility.HasValidCharacter(_account)) {
			resultMessage = DBManager.Instance.GetStringData(229); //IDにはアルファベット、数字のみ利用できます	
		} 
		else if (_account.Contains(" ")) {
			resultMessage = DBManager.Instance.GetStringData(230);
		} 
		
		return resultMessage;
	}
	
	/// <summary>
	/// Unlike the account check, the order here is other characters, allowed characters, spaces,
	/// and the length check runs only when all of those pass.
	/// </summary>
	public static string GetInvalidMessageForPasswrod(string _passwd) {
		string resultMessage = string.Empty;		
	
		if (StringUtility.GetOtherCharacterIndex(_passwd).Count > 0) {
			resultMessage = DBManager.Instance.GetStringData(232);
		} 
		else if (!StringUtility.HasValidCharacter(_passwd)) {
			resultMessage = DBManager.Instance.GetStringData(231);
		} 		
		else if (_passwd.Contains(" ")) {
			resultMessage = DBManager.Instance.GetStringData(233);
		} 
		else {
			int passwordLength = _passwd.Length;
			// The plain character count is used here, so 6 to 18 characters are accepted
			// inclusive.
			if (6 > passwordLength || passwordLength > 18) {
				resultMessage = DBManager.Instance.GetStringData(234);
			}
		} 		
		
		return resultMessage;
	}
	
	/// <summary>
	/// An account counts as registered only when both Nickname and AccSeq are non-empty; otherwise
	/// the whole server payload is ignored and dummy data is applied.
	/// </summary>
	public static void AppliedAccountData(GOSRun.UserAccountInfo _accountInfo) {
		bool isAccountRegistered = (false == string.IsNullOrEmpty(_accountInfo.GameInfo.Nickname)) && (false == string.IsNullOrEmpty(_accountInfo.GameInfo.AccSeq));
		if (isAccountRegistered) {	
			AccountGameInfo gameInfo = _accountInfo.GameInfo;
			UserDataManager.Instance.SetAccountSeq(gameInfo.AccSeq);	

			if (gameInfo.IsUsedIAP) {
				UserDataManager.Instance.CheckUsedIAP();
			}
		
			UserDataManager.Instance.SetTenPackPurchased(gameInfo.IsPurchasedTenPack);
			UserDataManager.Instance.SetFreeChangeNickname(gameInfo.IsFreeChangeNickname);
			UserDataManager.Instance.SetCompleteTutorial(gameInfo.IsCompleteTutorial);
			UserDataManager.Instance.SetNickName(gameInfo.Nickname);		
			UserDataManager.Instance.SetLevel(gameInfo.LevelInfo.Level);
			UserDataManager.Instance.SetFriendCount(gameInfo.FriendCount);
			UserDataManager.Instance.SetAccumExp(gameInfo.LevelInfo.Exp);
			UserDataManager.Instance.SetGoldCount(gameInfo.LevelInfo.Gold);
			UserDataManager.Instance.SetDiamondCount(gameInfo.LevelInfo.Diamond);
			UserDataManager.Instance.SetStarCount(gameInfo.LevelInfo.Star);
			UserDataManager.Instance.AddFriendPoint(gameInfo.LevelInfo.FriendPoint);			
						
			UserDataManager.Instance.SetAcculumativeStage(gameInfo.LevelInfo.AccumulatePlayCount);
			UserDataManager.Instance.SetRuneRefineCount(gameInfo.RuneRefineCount);
			UserDataManager.Instance.SetRuneUpgradeMaterialCount(gameInfo.LevelInfo.RuneUpgradeMaterialCount);			
			UserDataManager.Instance.AddItem(10011, gameInfo.Item1Count);
			UserDataManager.Instance.AddItem(10012, gameInfo.Item2Count);
			UserDataManager.Instance.AddItem(10013, gameInfo.Item3Count);
			UserDataManager.Instance.AddItem(10014, gameInfo.Item4Count);
			UserDataManager.Instance.AddItem(10015, gameInfo.Item5Count);
			UserDataManager.Instance.SetLastRechargeTime(TimeUtility.ConvertDateTimeToInt(gameInfo.LevelInfo.LastHourglassRechargeTime));
			UserDataManager.Instance.SetServerNowTime(TimeUtility.ConvertDateTimeToInt(gameInfo.ServerTime));
			
			foreach (KeyValuePair<ClothMaterialType, int> materialInfo in gameInfo.LevelInfo.ClothMaterialList) {
				UserDataManager.Instance.AddClothMaterial(materialInfo.Key, materialInfo.Value);
			}
			
			// The review flag is only ever set here, never cleared, when the server reports it.
			if (gameInfo.IsWroteReview) {
				UserDataManager.Instance.CheckWroteReview();
			}
			
			UserDataManager.Instance.SetCertificationKey(_accountInfo.SessionInfo.CertificationKey);
			
			foreach (AccountNoticeInfo noticeInfo in _accountInfo.NoticeInfoList) {
				UserDataManager.Instance.AddNoticeInfo(noticeInfo);
			}
			
			foreach (AccountStageInfo stageInfo in _accountInfo.StageInfoList) {
				UserDataManager.Instance.RecordStageInfo(stageInfo.Zone, stageInfo.Stage, stageInfo.StarCount);
			}
			
			foreach (AccountCharacterInfo characterInfo in _accountInfo.CharacterInfoList) {
				UserDataManager.Instance.AddCharacter(characterInfo.Name, characterInfo.RefineGrade, characterInfo.MaterialCount);
				UserDataManager.Instance.SetWearingClothIDByCharacter(characterInfo.Name, characterInfo.ClothID);
				
				if (characterInfo.IsUsed) {
					UserDataManager.Instance.SetSelectCharacterByName(characterInfo.Name);
				}
			}
			
			foreach (AccountClothInfo clothInfo in _accountInfo.ClothInfoList) {
				// Each listed cloth adds one copy; a cloth ID listed twice is added twice.
				UserDataManager.Instance.AddClothByID(clothInfo.ClothID, 1);
			}
			
			foreach (AccountRuneInfo runeInfo in _accountInfo.RuneInfoList) {
				// Only the first sub option is kept; a rune without sub options gets ID 0 and
				// value 0.
				int subOptionID = 0;
				float subOptionValue = 0.0f;
				
				if (runeInfo.SubOptionList.Count > 0) {
					subOptionID = runeInfo.SubOptionList[0].ID;
					subOptionValue = runeInfo.SubOptionList[0].Value;
				}

				UserDataManager.Instance.AddRune(runeInfo.RuneID, runeInfo.Grade, runeInfo.RefineLevel, runeInfo.Seq, false, subOptionID, subOptionValue);

				// CharacterName.Invalid marks an unworn rune, so only runes with a real owner are
				// equipped, matched by their Seq.
				if (CharacterName.Invalid != runeInfo.CharName) {
					UserDataManager.Instance.SetWearingRuneByCharacter(runeInfo.CharName, runeInfo.Seq);
				}
			}
			
			foreach (RuneRefineInfo refineInfo in _accountInfo.RuneRefineInfoList) {
				UserDataManager.Instance.AddRuneRefineInfo(refineInfo);
			}
			
			if (_accountInfo.DailyEventInfo.HasDailyCompensate) {
				UserDataManager.Instance.CheckDailyCompensation();
			}

			// The package event flag is passed as is, so a false value is also applied, unlike the
			// daily compensation above, which is set only when true.
			UserDataManager.Instance.CheckPackageEvent(_accountInfo.PackageEventInfo.HasPackageEvent);
		} else {
			UserDataManager.Instance.AppliedDummyData();
		}
	}	

	public static string ConvertToSHA1Hash(string _origin) {
		System.Text.StringBuilder resultBuilder = new System.Text.StringBuilder();
		byte[] cryptoData;
		SHA1 sha1 = SHA1.Create();
		
		// The byte form of the input comes from Encoding.Default, so non-ASCII text gives bytes
		// that depend on the runtime's default encoding.
		cryptoData = sha1.ComputeHash(System.Text.Encoding.Default.GetBytes(_origin));
		
		for (int i = 0; i < cryptoData.Length; i++) {
			// Each byte becomes two lowercase hex digits, e.g. 10 becomes "0a", so the 20-byte
			// SHA-1 digest yields a 40-character string.
			resultBuilder.Append(cryptoData[i].ToString("x2"));
		}

		return resultBuilder.ToString();
	}
}
