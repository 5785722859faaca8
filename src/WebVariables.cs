using UnityEngine;

/// <summary>
/// GOSRun 서버 통신에 사용하는 상수들을 모아놓은 클래스.
/// </summary>
public class WebVariables {

	/** Server */
	public const int					ERROR_SHUTDOWN_SERVER		= -50;		// 서버 점검으로 통신 차단

	/** Packet */
	public const string					PACKET_GET_ACCOUNT			= "tGetAccountInfo";		// 계정 정보 가져오기
	/// <summary>
	/// Request name sent to the server. The string must match the server-side handler exactly, so
	/// renaming the constant is fine but the value must stay.
	/// </summary>
	public const string					PACKET_GET_PREPARE_MODE		= "tGetPrepareMode";		// 게임 준비 데이터를 가져오기
	public const string					PACKET_GET_MAIL_BOX_LIST	= "tGetMailBoxList";		// 우편함 데이터를 가져오기
	public const string					PACKET_GET_INFINITY_RANK	= "tGetInfinityRank";		// 인피니티 모드 랭킹 정보 가져오기
	public const string					PACKET_GET_STAGE_REWARD_RESULT		= "tGetStageRewardResult";	// 보상받기
	public const string					PACKET_GET_STAGE_REWARD		= "tGetStageReward";		// 보상데이터
	public const string					PACKET_GET_GACHA_RESULT		= "tGetGachaResult";		// 보상뽑기
	public const string					PACKET_GET_ACHIEVEMENT		= "tGetAchievement";		// 업적항목
	public const string					PACKET_GET_RECEIVE_MAIL		= "tGetReceiveMail";		// 우편항목받기
	public const string					PACKET_GET_RANDOM_FRIEND_LIST = "tGetRandFriendList";	// 랜덤으로 친구 목록 가져오기
	public const string					PACKET_GET_FRIEND_LIST		= "tGetFriendList";			// 저장된 친구 목록 가져오기
	public const string					PACKET_GET_NICKNAME_SEARCH	= "tGetNickNameSearch";		// 닉네임으로 계정 검색하기
	public const string					PACKET_GET_CURRENCY			= "tGetCurrency";			// 재화 구매
	public const string					PACKET_GET_INFINITY_FRIEND_RANK	= "tGetInfinityFriendRank";	// 인피니티 모드의 친구 계정 랭킹 정보
	public const string					PACKET_GET_INFINITY_TOP_RANK	= "tGetInfinityTopRank";	// 인피니티 모드 상위 랭킹 정보
	public const string					PACKET_GET_COUPON_SERIAL	= "tGetCouponSerial";		// 쿠폰 인증하기
	public const string					PACKET_GET_VERSION			= "tGetVersion";			// 서버 버전 정보 받아오기
	public const string					PACKET_GET_DAILY_QUEST		= "tGetDailyQuest";			// 서버 일일 퀘스트 데이터	
	public const string					PACKET_GET_VIP_EXPIRE		= "tGetVIPExpire";			// VIP 만료 시간 데이터
	public const string					PACKET_GET_COUPON_MESSAGE	= "tGetCouponMSG";			// 쿠폰 결과 받아오기
	public const string					PACKET_GET_TIME_SYNC		= "tGetTimeSync";			// 서버와 UTC 받아오기
	/// <summary>
	/// The "tSet" values are requests that change server state, while the "tGet" values above only
	/// read it.
	/// </summary>
	public const string					PACKET_SET_ACCOUNT			= "tSetAccountInfo";		// 계정 설정하기
	public const string					PACKET_SET_ACCOUNT_REGISTER	= "tSetAccountRegister";	// 회원정보 입력하기
	public const string					PACKET_SET_INFINITY_SCORE	= "tSetInfinityScore";		// 인피니티 모드 점수 / 계정 점수, 동료, 골드, 경험치 설정하기
	public const string					PACKET_SET_CLOTH			= "tSetCloth";				// 청소용품 강화/제작하기
	public const string					PACKET_SET_CHARACTER		= "tSetCharacter";			// 캐릭터 강화 / 사용재료를 강화하기
	public const string					PACKET_SET_RUNE				= "tSetRune";				// 룬 업그레이드, 장착, 탈착하기
	public const string					PACKET_SET_STAGE_INFO		= "tSetStageInfo";			// 스테이지 정보 설정하기
	public const string					PACKET_SET_GOLD_EXP			= "tSetGoldExp";			// 골드 및 경험치 설정하기
	public const string					PACKET_SET_PLAY_GAME		= "tSetPlayGame";			// 게임 정보 설정하기
	public const string					PACKET_SET_BUY_STORE_ITEM	= "tSetBuyStoreItem";		// 상점 아이템 구매하기
	public const string					PACKET_SET_CHANGE_NICKNAME	= "tSetChangeNickName";		// 닉네임 변경하기
	public const string					PACKET_SET_SELECT_STAGE_REWARD = "tSetSelectStageReward";	// 스테이지 보상
	public const string					PACKET_SET_REQUEST_FRIEND	= "tSetRequestFriend";		// 친구 등록 요청
	public const string					PACKET_SET_ACCEPT_FRIEND	= "tSetAcceptFriend";		// 친구 등록 허가
	public const string					PACKET_SET_RUNE_EXTRACT		= "tSetRuneExtract";		// 룬 분해
	public const string					PACKET_SET_PLAY_CONTINUE	= "tSetPlayContinue";		// 게임 이어하기
	public const string					PACKET_SET_FRIENDLY_POINT	= "tSetFriendlyPoint";		// 친구 등록
	public const string					PACKET_SET_COUPON			= "tSetCoupon";				// 쿠폰 요청
	/// <summary>
	/// The constant name and the value differ in length. Only the value is sent, so the name can
	/// change freely.
	/// </summary>
	public const string					PACKET_SET_GOOGLE_PLUS_ACCOUNT_INFO = "tSetGAccInfo";	// 구글플러스 계정 연동
	public const string					PACKET_SET_INITIALIZE_ACCOUNT = "tSetInitAccount";	// 데이터 초기화
	public const string					PACKET_SET_REVIEW			= "tSetReview";				// 리뷰하기
	public const string					PACKET_SET_CHECK_RECEIPT	= "tSetCheckReceipt";		// 구글 결제
	public const string					PACKET_SET_REQUEST_REWARD	= "tSetRequestReward";		// 보상 요청하기
	public const string					PACKET_SET_SAND_CHARGE		= "tSetSandCharge";			// 모레 시계 충전하기
	public const string					PACKET_SET_BUY_CLOTH_MATERIAL = "tSetBuyClothMat";		// 의상 재료 구매하기
	public const string					PACKET_SET_BUY_RUNE_UP_MATERIAL = "tSetBuyRuneUpMat";	// 룬 강화 재료 구매하기

	
	/** Key */
	#region KEY_

	public const string					KEY_ACC_SEQ					= "accseq";							// 계정 번호
	/// <summary>
	/// The KEY_ constants name the fields of requests and responses. Values must match the server
	/// spelling and case exactly, for example "SubVal_1" against "subOid_1".
	/// </summary>
	public const string					KEY_NICKNAME				= "nickname";						// 닉네임
	public const string					KEY_FRIEND_COUNT			= "fcount";							// 친구 수
	public const string					KEY_CERTIFICATE_KEY			= "certkey";						// 보안키 Certificate Key
	public const string					KEY_ZONE					= "zone";							// 존 번호
	public const string					KEY_STAGE					= "stage";							// 스테이지 번호
	/// <summary>
	/// Some values appear under several constants, such as "starcount", "gold", "itemid",
	/// "refgrade" and "reward". They are separate names for use in different packets, so changing
	/// one value does not change the others.
	/// </summary>
	public const string					KEY_SCORE					= "score";							// 점수	
	public const string					KEY_STAR_COUNT				= "starcount";						// 별 개수
	public const string					KEY_LEVEL					= "level";							// 레벨
	public const string					KEY_GOLD					= "gold";							// 골드
	/// <summary>
	/// The field for the current diamond count is "nowdia", not "diamond". Search by the value, not
	/// by the constant name, when matching the server.
	/// </summary>
	public const string					KEY_DIAMOND					= "nowdia";							// 다이아몬드
	public const string					KEY_DIAMOND_EVENT			= "eventdia";						// 다이아몬드 이벤트
	public const string					KEY_STAR					= "star";							// 별
	public const string					KEY_SANDGLASS_LAST_RECHARGE_TIME = "sandtime";					// 모레시계
	public const string					KEY_SERVER_TIME				= "stime";							// 마지막 요청 시간
	public const string					KEY_VIP_EXPIRE_TIME			= "vipexpiretime";					// VIP 만료 시간
	public const string					KEY_FRIEND_POINT			= "fpoint";							// 우정심 수
	public const string					KEY_EXP						= "exp";							// 캐릭터 경험치
	public const string					KEY_CHAR_ID					= "charid";							// 캐릭터 식별 번호
	public const string					KEY_MATERIAL_COUNT			= "matcount";						// 재료 아이템 개수
	public const string					KEY_IS_USED					= "used";							// 사용여부
	public const string					KEY_TYPE					= "type";							// 구분
	public const string					KEY_ITEM_ID					= "itemid";							// 아이템 아이디
	public const string					KEY_FRIEND_ACCOUNT_SEQ		= "faccseq";						// 친구 계정 번호
	public const string					KEY_ACCUM_PLAY_COUNT		= "accumplay";						// 누적 플레이 횟수			
	/// <summary>
	/// The value is sent as the "serial" field. The comment on the line marks it as a test serial
	/// key.
	/// </summary>
	public const string					KEY_SERIAL					= "serial";							// 테스트용 시리얼키
	public const string					KEY_PLAY_SEQ				= "playseq";						// 플레이 시퀀스
	public const string					KEY_CONTINUE_COUNT			= "continue";						// 계속하기 횟수
	public const string					KEY_FEVER_COUNT				= "fevercnt";						// 피버 발동 횟수
	public const string					KEY_FEVER_TILE				= "fevertile";						// 피버 도중 처리한 타일 개수
	public const string					KEY_GRADE					= "grade";							// 등급
	/// <summary>
	/// Field that holds packet header information.
	/// </summary>
	public const string					KEY_HEADER					= "header";							// 패킷 헤더 정보
	public const string					KEY_ACC_ID					= "accid";							// Acc Id
	public const string					KEY_GOOGLEPLUS_ID			= "gaccid";							// GooglePlus Id
	public const string					KEY_LANGUAGE				= "language";						// 언어
	public const string					KEY_USER_ID					= "userid";							// User Id
	public const string					KEY_PASSWORD				= "password";						// 비밀번호
	public const string					KEY_GOOGLEPLAY_VERSION		= "gpsver";							// 인앱 결제의 버전
	public const string					KEY_REVIEW					= "review";							// 리뷰 정보
	public const string					KEY_RUNE_REFINE_COUNT		= "rrefcnt";						// 룬 강화 횟수
	public const string					KEY_TEN_PACK				= "tenpack";						// 10연속 가능여부
	public const string					KEY_MARKET					= "market";							// 마켓 정보
	public const string					KEY_INDEX					= "idx";							// 페이지 인덱스
	public const string					KEY_MESSAGE					= "msg";							// 매세지
	public const string					KEY_PLAYGAME_USE_ITEM		= "useitem";						// 사용한 아이템
	public const string					KEY_CLOTH_CRAFT_TYPE		= "crafttype";						// 제작물의 종류
	public const string					KEY_CLOTH_GOODS				= "goods";							// 제작물
	public const string					KEY_REWARD_ZONE_ID			= "zoneid";							// 보상 획득의 존 번호
	public const string					KEY_REWARD_RANDOM_BOX_COUNT = "rndbox";							// 보상 랜덤 박스의 개수
	public const string					KEY_CLOTH_ID				= "clothid";						// 장착중인 청소용품의 아이디
	/// <summary>
	/// This holds the same "refgrade" value as KEY_RUNE_REF_LEVEL, so either constant reads the
	/// same response field.
	/// </summary>
	public const string					KEY_REFINE_GRADE			= "refgrade";						// 강화 단계
	public const string					KEY_SET_CHAR_REFINE_TYPE	= "reftype";						// 강화 타입
	public const string					KEY_CLOTH_REFINE_GRADE		= "clothrefgrade";					// 청소용품 강화도
	public const string					KEY_RUNE_SOURCE_SEQ			= "srcseq";							// 룬 소스
	public const string					KEY_RUNE_MATERIAL_SEQ		= "destseq";						// 룬 재료
	public const string					KEY_RUNE_EQUIP_TYPE			= "equiptype";						// 룬 장착 방식
	public const string					KEY_RUNE_IMPROVE_TYPE		= "refinetype";						// 룬 강화 방식
	public const string					KEY_RUNE_IMPROVE_FAIL_COUNT	= "refinefailcnt";					// 룬 강화 실패 계수
	public const string					KEY_RUNE_IS_TUTORIAL		= "istutorial";						// 튜토리얼 관련 정보
	public const string					KEY_SET_GOODS_EXTRA_GOLD	= "bonusgold";						// 추가 골드
	public const string					KEY_SET_GOODS_EXTRA_EXP		= "bonusexp";						// 추가 경험치
	public const string					KEY_SET_SCORE_START_NPC_ID	= "snpcid";							// 시작 청소도구
	public const string					KEY_SET_SCORE_CLEAR_WAVE_INDEX = "cwave";						// 웨이브
	public const string					KEY_SET_SCORE_DISTANCE		= "distance";						// 달린 거리
	public const string					KEY_SET_SCORE_ACCUM_STAR	= "astar";							// 획득한 별
	public const string					KEY_SET_SCORE_MAX_COMBO		= "mcombo";							// 최고 콤보
	public const string					KEY_SET_SCORE_MAX_COMBO_BONUS = "mcbonus";						// 최고 콤보 추가 점수
	public const string					KEY_SET_SCORE_CLEAR_WAVE_BONUS = "cwbonus";						// 웨이브 클리어 보너스
	public const string					KEY_SET_SCORE_OPTION_BONUS	= "optbonus";						// 클리어 옵션
	public const string					KEY_SET_SCORE_REMAIN_HP		= "rhp";							// 남은 체력
	public const string					KEY_SET_SCORE_TOTAL_DAMAGE	= "sdam";							// 받은 총 대미지
	public const string					KEY_SET_GOLD_EXP_PLAY_TIME	= "playtime";						// 플레이 시간
	public const string					KEY_CLOTH_MATERIAL_TYPE		= "clothtype";						// 청소용품 재료 종류
	public const string					KEY_BUY_TYPE				= "buytype";						// 구매 아이템 종류
	public const string					KEY_GET_GACHA_COUNT			= "cnt";							// 뽑기 횟수
	public const string					KEY_CHECK_RECEIPT_ORDER_ID				= "orderid";			// 영수증 오더 아이디
	public const string					KEY_CHECK_RECEIPT_PACKAGE_NAME			= "packagename";		// 영수증 패키지 이름
	public const string					KEY_CHECK_RECEIPT_PRODUCT_ID			= "productid";			// 영수증 구매 아이디
	public const string					KEY_CHECK_RECEIPT_PURCHASE_TOKEN		= "purchasetoken";		// 구매일자 응삼
	public const string					KEY_REQUEST_REWARD_VALUE		= "value";					// 보상해주기 값
	public const string					KEY_BUY_MAT_RUNE_UP_MATERIAL_ITEM_ID		= "runeupmat";		// 구매할 아이템 아이디
	public const string					KEY_BUY_MAT_RUNE_GRADE						= "runegrade";		// 구매할 아이템의 등급
	public const string					KEY_BUY_MAT_RUNE_CLASS						= "runeclass";		// 구매할 아이템의 종류
	public const string					KEY_UTC_TIME				= "utctime";						// UTC 시간
	/// <summary>
	/// This value alone uses an underscore separator, which is why values cannot be derived from
	/// the constant names.
	/// </summary>
	public const string					KEY_REMAIN_AD_VIEW			= "remain_adview";					// 광고 보상 남은 카운트
	
	
	/// <summary>
	/// Key for the error code in a response. ERROR_SHUTDOWN_SERVER (-50) is one of its values.
	/// </summary>
	public const string					KEY_ERROR					= "error";							// 에러
	public const string					KEY_SEQ						= "seq";							// 시퀀스
	public const string					KEY_AMOUNT					= "amount";							// 수량
	public const string					KEY_UPDATE_TIME				= "updatetime";						// 갱신 시간
	public const string					KEY_PACKAGE_POPUP			= "package";						// 추천 상품 팝업
	
	public const string					KEY_USER_ENABLE_FREE_NICKNAME_CHANGE	= "changename";				// 무료로 닉네임을 변경할 수 있는가? 
	public const string					KEY_USER_COMPLETE_TUTORIAL				= "tuto4";					// 튜토리얼 완료 체크
	public const string					KEY_USER_CURRENT_ZONE					= "nowzone";				// 현재 존
	public const string					KEY_USER_CURRENT_STAGE					= "nowstage";				// 현재 스테이지
	/// <summary>
	/// Ten owned-item fields, numbered 1 to 10. There is no array key, so a caller must address
	/// each slot by its own constant.
	/// </summary>
	public const string					KEY_USER_ITEM_1			= "item1";							// 보유 아이템 1
	public const string					KEY_USER_ITEM_2			= "item2";							// 보유 아이템 2
	public const string					KEY_USER_ITEM_3			= "item3";							// 보유 아이템 3
	public const string					KEY_USER_ITEM_4			= "item4";							// 보유 아이템 4
	public const string					KEY_USER_ITEM_5			= "item5";							// 보유 아이템 5
	public const string					KEY_USER_ITEM_6			= "item6";							// 보유 아이템 6
	public const string					KEY_USER_ITEM_7			= "item7";							// 보유 아이템 7
	public const string					KEY_USER_ITEM_8			= "item8";							// 보유 아이템 8
	public const string					KEY_USER_ITEM_9			= "item9";							// 보유 아이템 9
	public const string					KEY_USER_ITEM_10		= "item10";							// 보유 아이템 10
	public const string					KEY_DAILY_HAS_EVENT		= "day";							// 오늘 일일퀘스트 갱신여부
	public const string					KEY_NEW_MAIL			= "newmail";						// 새로운 메일의 갯수
	public const string					KEY_RUNE_UPGRADE_MATERIAL	= "runeupmaterial";					// 룬 강화 재료 아이템의 수
	public const string					KEY_CLOTH_RED_MATERIAL		= "mat_redcloth";					// 청소용품 재료의 수
	public const string					KEY_CLOTH_BLUE_MATERIAL		= "mat_bluecloth";					// 청소용품 재료의 수
	public const string					KEY_CLOTH_GREEN_MATERIAL	= "mat_greencloth";					// 청소용품 재료의 수
	public const string					KEY_CLOTH_PURPLE_MATERIAL	= "mat_purplecloth";				// 청소용품 재료의 수
	public const string					KEY_RUNE_REF_GRADE			= "refclass";						// 룬 강화 재료 아이템의 강화 종류
	/// <summary>
	/// The field names cross over: the level is read from "refgrade" and the grade from "refclass".
	/// The same crossing appears in KEY_RUNE_GRADE ("rune_class") and KEY_RUNE_LEVEL
	/// ("rune_grade").
	/// </summary>
	public const string					KEY_RUNE_REF_LEVEL			= "refgrade";						// 룬 강화 재료 아이템의 강화 등급
	public const string					KEY_RUNE_SUB_OPT_ID_1		= "subOid_1";						// 룬 강화 재료 아이템의 서브 옵션 아이디
	public const string					KEY_RUNE_SUB_OPT_VALUE_1	= "SubVal_1";						// 룬 강화 재료 아이템의 서브 옵션 밸류
	public const string					KEY_RUNE_GRADE				= "rune_class";						// 룬 강화될 정보: (등급)
	public const string					KEY_RUNE_LEVEL				= "rune_grade";						// 룬 강화될 정보: (레벨)
	public const string					KEY_REFINE_RATE				= "refine_rate";					// 룬 강화될 성공율
	/// <summary>
	/// In the rune refine table the needed material count arrives under the generic name "item".
	/// </summary>
	public const string					KEY_NEEDED_MATERIAL_COUNT	= "item";							// 룬 강화에 필요한 재료
	/// <summary>
	/// Holds the same "gold" value as KEY_GOLD. The meaning depends on which packet is being
	/// parsed.
	/// </summary>
	public const string					KEY_NEEDED_GOLD				= "gold";							// 룬 강화에 필요한 골드
	public const string					KEY_FAILFIX_RATE			= "failfix_rate";					// 룬 강화 누적 실패
	public const string					KEY_EXTRACT_FP				= "break_fp";						// 룬 분해에서 얻을 수 있는 친구
	public const string					KEY_DESC					= "desc";							// 아이템 설명
	public const string					KEY_ACHIEVEMENT_STAGE_MAX_GOLD			= "maxstagegold";
	public const string					KEY_ACHIEVEMENT_STAGE_PLAY_COUNT		= "totalstageplay";
	public const string					KEY_ACHIEVEMENT_STAGE_ACCUM_GOLD		= "totalstagegold";
	public const string					KEY_ACHIEVEMENT_INFINITY_MAX_SCORE		= "maxinfscore";
	public const string					KEY_ACHIEVEMENT_INFINITY_MAX_GOLD		= "maxinfgold";
	public const string					KEY_ACHIEVEMENT_INFINITY_MAX_WAVE		= "maxwave";
	public const string					KEY_ACHIEVEMENT_INFINITY_PLAY_COUNT		= "totalinfplay";
	public const string					KEY_ACHIEVEMENT_INFINITY_ACCUM_GOLD		= "totalinfgold";
	public const string					KEY_TIME_EVENT_TYPE		= "eventtype";						// 시간 이벤트 종류
	public const string					KEY_TIME_EVENT_REWARD	= "reward";							// 시간 이벤트 보상
	public const string					KEY_NOTICE_NOTICE		= "notice";							// 공지사항
	public const string					KEY_NOTICE_URL			= "noticeurl";						// 공지사항 주소
	public const string					KEY_STAGE_STAR_COUNT			= "starcount";					// 스테이지 별 개수
	public const string					KEY_CHAR_MATERIAL_AMOUNT		= "matamount";					// 캐릭터 강화의 재료 수
	public const string					KEY_SELECTED_RUNE_SEQ			= "runeseq";					// 선택된 룬의 시퀀스
	public const string					KEY_SELECTED_RUNE_ID			= "rid";						// 선택된 룬의 아이디
	/// <summary>
	/// As with the other rune keys, the level is read from "rgrade" and the grade from "rclass".
	/// </summary>
	public const string					KEY_SELECTED_RUNE_LEVEL			= "rgrade";						// 선택된 룬의 레벨
	public const string					KEY_SELECTED_RUNE_GRADE			= "rclass";						// 선택된 룬의 등급
	public const string					KEY_SELECTED_RUNE_SUB_OPT_ID_1	= "rsoid_1";					// 선택된 룬의 서브 옵션 아이디
	public const string					KEY_SELECTED_RUNE_SUB_OPT_VALUE_1 = "rsval_1";					// 선택된 룬의 서브 옵션 밸류
	public const string					KEY_RUNE_ID						= "runeid";					// 룬 아이디
	public const string					KEY_RUNE_REFINE_LEVEL			= "runerefgrade";			// 룬 강화 등급
	/// <summary>
	/// Both refine keys have the same Korean comment. The level uses "runerefgrade" and this grade
	/// uses "runerefclass".
	/// </summary>
	public const string					KEY_RUNE_REFINE_GRADE			= "runerefclass";			// 룬 강화 등급		
	public const string					KEY_MAILBOX_SENDER_NICKNAME		= "sendernickname";			// 보낸이 닉네임
	public const string					KEY_MAILBOX_TITLE				= "title";					// 제목
	public const string					KEY_MAILBOX_ITEM_ID				= "itemid";					// 아이템 아이디
	public const string					KEY_MAILBOX_VALIDTIME			= "validtime";				// 유효 시간
	public const string					KEY_HIGH_SCORE					= "hiscore";				// 높은 점수
	public const string					KEY_ACCUMULATE_SCORE			= "sumscore";				// 누적 점수
	public const string					KEY_RANK						= "rank";					// 랭킹
	public const string					KEY_RANK_PER_PERCENT			= "perrank";				// 상위 랭킹 백분율
	public const string					KEY_REWARD_RT					= "rt";						// 보상 획득 비율
	/// <summary>
	/// Holds the same "reward" value as KEY_TIME_EVENT_REWARD.
	/// </summary>
	public const string					KEY_REWARD_ITEM_ID				= "reward";					// 보상 아이템 아이디
	public const string					KEY_PLAYGAME_NO_USE_ITEM		= "nouseitem";				// 사용하지 않은 아이템
	public const string					KEY_FRIEND_CHARACTER_REFINE_GRADE	= "charrefgrade";		// 친구의 강화 등급
	public const string					KEY_FRIEND_USEABLE_TIME			= "fgtime";					// 친구를 사용할 수 있는 시간
	public const string					KEY_DAILY_QUEST_STATE			= "state";					// 일일 퀘스트의 상태
	public const string					KEY_DAILY_QUEST_ID				= "dq_id";					// 일일 퀘스트 아이디
	public const string					KEY_DAILY_QUEST_CURRENT_VALUE	= "dq_curvalue";			// 일일 퀘스트 진행도
	public const string					KEY_DAILY_QUEST_COMPLETE		= "dq_complete";			// 일일 퀘스트 완료 여부
	public const string					KEY_SNC_OBJECT_NAME				= "objname";				// SnC 오브젝트의 이름
	public const string					KEY_SNC_TABLE_SILVER_STAR		= "sstar";					// 획득한 은성
	public const string					KEY_SNC_TABLE_GOLD_STAR			= "gstar";					// 획득한 금성
	public const string					KEY_SNC_TABLE_RAINBOW_STAR		= "rstar";					// 획득한 무지개별
	public const string					KEY_SNC_TABLE_SILVER_COIN		= "scoin";					// 획득한 은화
	public const string					KEY_SNC_TABLE_GOLD_COIN			= "gcoin";					// 획득한 금화
	public const string					KEY_SNC_TABLE_RAINBOW_COIN		= "rcoin";					// 획득한 무지개코인
	public const string					KEY_SNC_TABLE_HEART				= "heart";					// 획득한 하트
	public const string					KEY_SNC_TABLE_WAVE				= "wave";					// 최대 웨이브	
	public const string					KEY_SNC_TABLE_ROTATION_WALL		= "rotation";				// 계속 회전하는 벽
	public const string					KEY_SNC_TABLE_ACCOUNT_LEVEL		= "acc";					// 계정 레벨
	public const string					KEY_SNC_TABLE_MAX_COMBO			= "combo";					// 최고 콤보
	public const string					KEY_SNC_TABLE_CLASH				= "clash";					// 열청소 날린 횟수
	public const string					KEY_SNC_TABLE_FEVER				= "fever";					// 피버 발동 횟수	
	public const string					KEY_FRIEND_REMAIN_COUNT			= "freeremain";				// 남은 친구 횟수
	public const string					KEY_DIAMOND_BY_FRIEND_USE		= "diafriend";				// 친구 사용으로 획득한 다이아

	#endregion

	/// <summary>
	/// The class only holds constants. The constructor throws, so any attempt to create an instance
	/// fails at runtime, not at compile time.
	/// </summary>
	public WebVariables() {
		throw new UnityException("Static");
	}
}
