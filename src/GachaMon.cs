/*
 * Plays a scripted reveal of gacha rewards on a sprite creature, then dispatches a "complete"
 * event when it ends. A caller sets premium mode and slot count with SetQuality and the rewards
 * with SetRewardInfo, then calls StartAnimation, which needs Start to have run initialize. From
 * there, control moves through a chain of iTween oncomplete callbacks and Invoke calls, each
 * looked up by method name as a string. In order: the line is pulled, the eyeball flicks through
 * twelve random icons, a white flash reveals the first reward, and the jaw opens so the reward
 * icons fly into their slots with captions. After four seconds the reward UI is cleared, the jaw
 * closes and the event is sent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GOSRun;

/// <summary>
/// 가챠몬 오브젝트
/// </summary>
public class GachaMon : DispatcherObject
{
#region Field

    /// <summary>
    /// Local y targets for the slot, line, jaw, eyeball and spinning-icon tweens; each pair gives
    /// the hidden and shown (or closed and open) ends of one motion.
    /// </summary>
    private const float SLOT_HIDE_POS_Y = 75f;
    private const float SLOT_SHOW_POS_Y = -50f;
    private const float LINE_HIDE_POS_Y = 535f;
    private const float LINE_SHOW_POS_Y = 65f;
    private const float EYEBALL_BORDER_POS = -15f;
    private const float JAW_CLOSE_POS_Y = -110f;
    private const float JAW_OPEN_POS_Y = -150f;
    private const float EYEBALL_HIDE_POS_Y = -80f;
    private const float ITEM_SHOW_POS_Y = 95f;

    /// <summary>
    /// Scene sprites wired in the Unity inspector; the arrays are indexed per reward slot, so they
    /// must hold at least as many entries as m_count.
    /// </summary>
    public SimpleSprite Image_Head              = null;
    public SimpleSprite Image_Eyeball           = null;
    public SimpleSprite Image_EarLeft           = null;
    public SimpleSprite Image_EarRIght          = null;
    public SimpleSprite Image_Jaw               = null;
    public SimpleSprite Image_LeftArm           = null;
    public SimpleSprite Image_LeftHand          = null;
    public SimpleSprite Image_Line              = null;
    public SimpleSprite Image_WhiteBlind        = null;
    public SimpleSprite[] Image_StarList        = null;
    public SimpleSprite[] Image_ItemSlotList    = null;
    public SimpleSprite[] Image_DescBackgroundList  = null;

    public BaseItemImage Image_Rotate_Item  = null;
    public BaseItemImage Image_Rotate_Rune  = null;

    public GUITextDelegator[] GUIText_ItemCountList = null;
    public GUITextDelegator[] GUIText_ItemGradeList = null;

    /// <summary>
    /// Set by StartAnimation and cleared in onCompleteShowItem; while true, further StartAnimation
    /// calls do nothing.
    /// </summary>
    private bool                        m_isAnimation       = false;

    private bool                        m_isPremium         = false;
    /// <summary>
    /// Number of icons spawned so far in the current eyeball spin; generatingItem stops spawning at
    /// 12.
    /// </summary>
    private int                         m_rollCount         = 0; 
    /// <summary>
    /// Number of reward slots to show, kept between 1 and Image_ItemSlotList.Length by SetQuality;
    /// every per-slot loop runs this many times.
    /// </summary>
    private int                         m_count             = 0;
    private List<RewardInfo>            m_rewardInfoList    = null;
    /// <summary>
    /// Reward icons created in onCompleteOpenJaw and parented to the slots; destroyed in
    /// closeJawToStartAnimation.
    /// </summary>
    private List<BaseItemImage>         m_itemImageList     = null;
    /// <summary>
    /// Spinning icons still in flight, oldest first, because onCompleteMoveItem always removes
    /// index 0.
    /// </summary>
    private List<BaseItemImage>         m_rotateItemList    = new List<BaseItemImage>();
    /// <summary>
    /// Pool of reward IDs the spin picks from at random; rebuilt on each StartAnimation.
    /// </summary>
    private List<int>                   m_rotateItemIDList  = null;
    /// <summary>
    /// Set when the spin ends so that a pending Invoke of generatingItem spawns nothing more.
    /// </summary>
    private bool                        m_isCompleteRotate  = false;

#endregion

#region Override

    public override void Awake()
    {
        base.Awake();
    }

	/// <summary>
	/// Start this instance.
	/// </summary>
	private void Start()
	{
        initialize();
	}

#endregion

#region Public

    /// <summary>
    /// Stores premium mode and clamps the slot count: for example, _count 0 becomes 1, and _count
    /// 15 with 10 slot sprites becomes 10.
    /// </summary>
    public void SetQuality(bool _isPremium, int _count = 1)
    {
        if (m_isPremium != _isPremium)
        {
            m_isPremium = _isPremium;
        }

        m_count = _count;

        if (m_count < 1)
        {
            m_count = 1;
        }

        if (m_count > Image_ItemSlotList.Length)
        {
            m_count = Image_ItemSlotList.Length;
        }
    }

    /// <summary>
    /// Stores the reference as given; onCompleteRotateEyeball reads entry 0 and the reveal steps
    /// read entries 0 to m_count - 1, so the list must hold at least m_count rewards.
    /// </summary>
    public void SetRewardInfo(List<RewardInfo> _rewardInfoList)
    {
        m_rewardInfoList = _rewardInfoList;
    }

    public void StartAnimation()
    {
        if (m_isAnimation == false)
        {
            // m_rotateItemIDList is created in initialize, so this needs Start to have run first.
            if (m_rotateItemIDList.Count > 0)
            {
                m_rotateItemIDList.Clear();
            }

            // Reads gacha type 5 for normal mode and 6 for premium; every reward ID except 10021
            // and 10022 goes into the spin pool.
            List<GachaInfo> gachaInfoList = DBManager.Instance.GetGachaInfoListByType(m_isPremium == false ? 5 : 6);

            foreach (GachaInfo info in gachaInfoList)
            {
                if ((info.Reward == 10021) || (info.Reward == 10022))
                {
                    continue;
                }
                m_rotateItemIDList.Add(info.Reward);
            }

            foreach (GUITextDelegator textDelegator in GUIText_ItemGradeList)
            {
                textDelegator.SetVisible(false);
            }

            SoundManager.Instance.PlayEffect("30132");

            // Puts every slot back at the centre above the creature and hides it, ready to fly out
            // again in onCompleteOpenJaw.
            foreach (SimpleSprite slot in Image_ItemSlotList)
            {
                Vector3 pos     = slot.transform.localPosition;
                pos.x           = 0f;
                pos.y           = SLOT_HIDE_POS_Y;
                slot.transform.localPosition    = pos;
                slot.gameObject.SetActive(false);
            }

            m_isAnimation = true;
            // Shows the idle line frame, and in premium mode with more than one slot also starts
            // the star twinkle.
            updateLine(false);


            // Drops the line to its shown height; when it lands, onCompleteShowLine starts the
            // pull.
            Hashtable hashTable     = new Hashtable();
            hashTable.Add("y",              LINE_SHOW_POS_Y);
            hashTable.Add("islocal",        true);
            hashTable.Add("time",           0.75f);
            hashTable.Add("easetype",       iTween.EaseType.easeOutElastic);
            hashTable.Add("oncompletetarget", this.gameObject);
            hashTable.Add("oncomplete",     "onCompleteShowLine");

            iTween.MoveTo(Image_Line.gameObject, hashTable);
        }
    }
#endregion

#region Private

	/// <summary>
	/// Initializes this instance.
	/// </summary>
	private void initialize()
	{
        // Creates the lists StartAnimation and the callbacks depend on, hides the preview icons,
        // stars, captions and grade labels, and raises the line out of view.
        m_isPremium         = false;
        m_count             = 1;
        m_rewardInfoList    = new List<RewardInfo>();
        m_itemImageList     = new List<BaseItemImage>();
        m_rotateItemIDList  = new List<int>();

        Image_Rotate_Item.gameObject.SetActive(false);
        Image_Rotate_Rune.gameObject.SetActive(false);


        Vector3 pos     = Image_Line.transform.localPosition;
        pos.y           = LINE_HIDE_POS_Y;
        Image_Line.transform.localPosition  = pos;     
        Image_LeftHand.gameObject.SetActive(true);

        foreach (SimpleSprite item in Image_StarList)
        {
            item.gameObject.SetActive(false);
        }

        foreach (SimpleSprite item in Image_DescBackgroundList)
        {
            item.gameObject.SetActive(false);
        }

        foreach (GUITextDelegator item in GUIText_ItemCountList)
        {
            item.SetVisible(false);
        }

        foreach (GUITextDelegator item in GUIText_ItemGradeList)
        {
            item.SetVisible(false);
        }

        updateLine(false);
	}

    /// <summary>
    /// Picks the line's sprite frame by shifting lowerLeftPixel in steps of one frame width w:
    /// normal idle 0, premium idle w, normal grab 2w, premium grab 3w.
    /// </summary>
    private void updateLine(bool _isGrab)
    {
        Vector2 lineDimensions  = Image_Line.pixelDimensions;
        Vector2 pixel           = Image_Line.lowerLeftPixel;

        if (_isGrab == true)
        {
            pixel.x     = lineDimensions.x * 2f;
        }
        else
        {
            pixel.x     = 0f;
        }
        
        // Stars appear only in premium mode with more than one slot; each call resets them to
        // alpha 0.25 and restarts the twinkle loop.
        if (m_isPremium == true)
        {
            pixel.x += lineDimensions.x;

            if (m_count > 1)
            {
                foreach (SimpleSprite item in Image_StarList)
                {
                    item.gameObject.SetActive(true);
                    item.SetColor(new Color(1f, 1f, 1f, 0.25f));
                }

                // The loop already running restarts with the stars, so only one twinkles them.
                iTween.Stop(Image_StarList[0].gameObject);
                twinkleStars();
            }
        }

        Image_Line.SetLowerLeftPixel(pixel);
    }

    /// <summary>
    /// Twinkles the stars.
    /// </summary>
    private void twinkleStars()
    {
        // Fades the stars from 0.25 to 1 over 2 seconds, then onCompleteTwinkleIn fades them back,
        // and the cycle repeats until iTween.Stop is called on the first star.
        Hashtable hashTable     = new Hashtable();
        hashTable.Add("from",   0.25f);
        hashTable.Add("to",     1);
        hashTable.Add("time",   2f);
        hashTable.Add("easetype",   iTween.EaseType.easeOutCirc);
        hashTable.Add("onupdatetarget", this.gameObject);
        hashTable.Add("onupdate",   "onUpdateTwinkle");
        hashTable.Add("oncompletetarget", this.gameObject);
        hashTable.Add("oncomplete", "onCompleteTwinkleIn");

        // The tween runs on the first star's object, which is why stopping that one object ends
        // the loop for all stars.
        iTween.ValueTo(Image_StarList[0].gameObject, hashTable);
    }

    /// <summary>
    /// 이전 가챠몬 구동 연출중 JAW가 닫히는 연출
    /// </summary>
    private void closeJawToStartAnimation()
    {
        // Destroys the reward icons from the previous reveal, emptying the list from the front.
        while (m_itemImageList.Count > 0)
        {
            BaseItemImage item   = m_itemImageList[0];
            m_itemImageList.Remove(item);

            UnityEngine.Object.Destroy(item.gameObject);
        }

        foreach (SimpleSprite slot in Image_ItemSlotList)
        {
            // Removes the effect that onCompleteShowItem attached under each slot.
            BaseEffect effect = slot.gameObject.GetComponentInChildren<BaseEffect>();

            if (effect != null)
            {
                GameObject.Destroy(effect.gameObject);
            }

            Vector3 pos     = slot.transform.localPosition;
            // Resets the slot depth to -0.5, replacing the -20 world z shift applied in
            // onCompleteShowItem.
            pos.z           = -0.5f;
            slot.transform.localPosition    = pos;
            slot.gameObject.SetActive(false);
        }

        foreach (SimpleSprite image in Image_DescBackgroundList)
        {
            image.gameObject.SetActive(false);
        }

        foreach (GUITextDelegator textDelegator in GUIText_ItemCountList)
        {
            textDelegator.SetVisible(false);
        }

        foreach (GUITextDelegator textDelegator in GUIText_ItemGradeList)
        {
            textDelegator.SetVisible(false);
        }

        Image_Rotate_Item.gameObject.SetActive(false);
        Image_Rotate_Rune.gameObject.SetActive(false);


        // Closes the jaw; onCompleteRollback then schedules the complete event.
        Hashtable hashTable     = new Hashtable();
        hashTable.Add("y",      JAW_CLOSE_POS_Y);
        hashTable.Add("islocal", true); 
        hashTable.Add("time", 0.5f);
        hashTable.Add("easetype", iTween.EaseType.easeInBack);
        hashTable.Add("oncompletetarget", this.gameObject);
        hashTable.Add("oncomplete", "onCompleteRollback");

        iTween.MoveTo(Image_Jaw.gameObject, hashTable);
    }

    /// <summary>
    /// 라인 보여짐 완료 후
    /// </summary>
    private void onCompleteShowLine()
    {
        // Swaps the hand sprite for the grab frame of the line, so the line appears held while it
        // is pulled.
        Image_LeftHand.gameObject.SetActive(false);
        updateLine(true);

        float duration      = 0.3f;
        float delay         = 0.15f;

        // After a 0.15 second delay, pulls the line down to y 45 while the arm tilts -10 degrees,
        // both over 0.3 seconds; only the line tween chains on to onCompletePull.
        Hashtable hashTable1        = new Hashtable();
        hashTable1.Add("y",         45f);
        hashTable1.Add("islocal",   true);
        hashTable1.Add("time",      duration);
        hashTable1.Add("delay",     delay);
        hashTable1.Add("easetype",  iTween.EaseType.linear);
        hashTable1.Add("oncompletetarget", this.gameObject);
        hashTable1.Add("oncomplete", "onCompletePull");

        Hashtable hashTable2        = new Hashtable();
        hashTable2.Add("rotation",  new Vector3(0f, 0f, -10f));
        hashTable2.Add("islocal",   true);
        hashTable2.Add("time",      duration);
        hashTable2.Add("delay",     delay);
        hashTable2.Add("easetype",  iTween.EaseType.linear);

        iTween.MoveTo(Image_Line.gameObject, hashTable1);
        iTween.RotateTo(Image_LeftArm.gameObject, hashTable2);
    }

    private void onCompletePull()
    {
        float duration              = 0.3f;

        // Line and arm return over 0.3 seconds while the eyeball rises to the icon height; the two
        // completions lead separately to onCompleteRollbackPull and onCompleteMoveEyeball.
        Hashtable hashTable1        = new Hashtable();
        hashTable1.Add("y",         LINE_SHOW_POS_Y);
        hashTable1.Add("islocal",   true);
        hashTable1.Add("time",      duration);
        hashTable1.Add("easetype",  iTween.EaseType.linear);
        hashTable1.Add("oncompletetarget", this.gameObject);
        hashTable1.Add("oncomplete", "onCompleteRollbackPull");

        Hashtable hashTable2        = new Hashtable();
        hashTable2.Add("rotation",  new Vector3(0f, 0f, 0f));
        hashTable2.Add("islocal",   true);
        hashTable2.Add("time",      duration);
        hashTable2.Add("easetype",  iTween.EaseType.linear);

        Hashtable hashTable3        = new Hashtable();
        hashTable3.Add("y",         ITEM_SHOW_POS_Y);
        hashTable3.Add("islocal",   true);
        hashTable3.Add("time",      duration);
        hashTable3.Add("easetype",  iTween.EaseType.easeInBack);
        hashTable3.Add("oncompletetarget", this.gameObject);
        hashTable3.Add("oncomplete", "onCompleteMoveEyeball");

        iTween.MoveTo(Image_Line.gameObject, hashTable1);
        iTween.RotateTo(Image_LeftArm.gameObject, hashTable2);
        iTween.MoveTo(Image_Eyeball.gameObject, hashTable3);
    }

    /// <summary>
    /// 라인 끌림 완료 후 돌아오는 연출 완료 후 
    /// </summary>
    private void onCompleteRollbackPull()
    {
        // Restores the hand and the idle line frame once the line is back.
        Image_LeftHand.gameObject.SetActive(true);
        updateLine(false);
    }

    /// <summary>
    /// 뽑힌 아이템이 Eyeball에서 튀어나오는 연출 완료 후
    /// </summary>
    private void onCompleteMoveEyeball()
    {
        // Starts a new spin: clears the stop flag and any icons left from an earlier spin, then
        // resets the spawn counter before spawning the first icon.
        m_isCompleteRotate = false;

        if (m_rotateItemList.Count > 0)
        {
            while (m_rotateItemList.Count > 0)
            {
                BaseItemImage itemImage = m_rotateItemList[0];
                m_rotateItemList.Remove(itemImage);
                Destroy(itemImage.gameObject);
            }
        }

        m_rollCount     = 0;
        generatingItem();
        // Both ears wobble in opposite directions for 1.85 seconds while the icons spin.
        iTween.PunchRotation(Image_EarRIght.gameObject, new Vector3(0f, 0f, 30f), 1.85f);
        iTween.PunchRotation(Image_EarLeft.gameObject, new Vector3(0f, 0f, -30f), 1.85f);
    }

    /// <summary>
    /// Spawns one random icon from the pool at the top of the eyeball and slides it down to the
    /// eyeball's hidden height, where onCompleteMoveItem destroys it. It calls itself again every
    /// 0.1 seconds, half the slide time, so about two icons are in flight at once.
    /// </summary>
    private void generatingItem()
    {
        if (m_isCompleteRotate == false)
        {
            // Random.Range with int bounds excludes the upper bound, so the index is valid,
            // provided the pool is not empty.
            int index       = UnityEngine.Random.Range(0, m_rotateItemIDList.Count);
            int itemID      = m_rotateItemIDList[index];
            BaseItemImage item     = null;

            // Here IDs above 10000 use the item prefab and all others the rune prefab;
            // onCompleteOpenJaw instead picks the prefab by item category.
            if (itemID > 10000)
            {
                item = (GameObject.Instantiate(Resources.Load("Prefabs/Prefab_Icon_Item")) as GameObject).GetComponent<BaseItemImage>();
            }
            else
            {
                item = (GameObject.Instantiate(Resources.Load("Prefabs/Prefab_Icon_Rune")) as GameObject).GetComponent<BaseItemImage>();
            }

            m_rotateItemList.Add(item);

            item.SetItemID(itemID);
            item.SetSize(45f, 45f);
            item.transform.parent   = Image_Eyeball.transform.parent;
            item.transform.localPosition    = new Vector3(0f, ITEM_SHOW_POS_Y, 0f);

            float duration          = 0.2f;

            Hashtable itemPosTable  = new Hashtable();
            itemPosTable.Add("y",   EYEBALL_HIDE_POS_Y);
            itemPosTable.Add("islocal", true);
            itemPosTable.Add("time", duration);
            itemPosTable.Add("easetype", iTween.EaseType.linear);
            itemPosTable.Add("oncompletetarget", this.gameObject);
            itemPosTable.Add("oncomplete",    "onCompleteMoveItem");


            iTween.MoveTo(item.gameObject, itemPosTable);

            m_rollCount++;

            // The twelfth spawn ends the spin and starts the reveal right away; that last icon
            // still finishes its slide and is destroyed on arrival.
            if (m_rollCount >= 12)
            {
                onCompleteRotateEyeball();
            }
            else
            {
                Invoke("generatingItem", duration * 0.5f);
            }
        }
    }

    /// <summary>
    /// Every spinning icon uses the same 0.2 second linear slide, so arrivals come in spawn order
    /// and the oldest entry is the one that just landed.
    /// </summary>
    private void onCompleteMoveItem()
    {
        BaseItemImage item = m_rotateItemList[0];
        m_rotateItemList.Remove(item);
        GameObject.Destroy(item.gameObject);
    }

    /// <summary>
    /// Eyeball 회전 완료 후
    /// </summary>
    private void onCompleteRotateEyeball()
    {
        // Stops any Invoke of generatingItem that is still pending, then previews only the first
        // reward, dropping it from the top of the eyeball to y 0.
        m_isCompleteRotate = true;

        int rewardID        = m_rewardInfoList[0].RewardID;
        float duration      = 0.5f;
        Hashtable hashTable = new Hashtable();

        hashTable.Add("y",      0);
        hashTable.Add("islocal", true);
        hashTable.Add("time", duration);
        hashTable.Add("easetype", iTween.EaseType.easeOutBack);

        // Chooses the preview sprite by ID as generatingItem does; a rune preview is always shown
        // at grade C.
        if (rewardID > 10000)
        {
            Image_Rotate_Item.gameObject.SetActive(true);
            Image_Rotate_Rune.gameObject.SetActive(false);

            Image_Rotate_Item.SetItemID(rewardID);
            Image_Rotate_Item.transform.localPosition   = new Vector3(0f, ITEM_SHOW_POS_Y, 0f);
            iTween.MoveTo(Image_Rotate_Item.gameObject, hashTable);
        }
        else
        {
            Image_Rotate_Item.gameObject.SetActive(false);
            Image_Rotate_Rune.gameObject.SetActive(true);

            (Image_Rotate_Rune as RuneImage).SetRuneInfo(rewardID, RuneGrade.C);
            Image_Rotate_Rune.transform.localPosition   = new Vector3(0f, ITEM_SHOW_POS_Y, 0f);
            iTween.MoveTo(Image_Rotate_Rune.gameObject, hashTable);
        }

        // Fades in a white overlay from alpha 0 to 0.9 over 0.75 seconds; onCompleteShowWhiteBlind
        // then fades it back out.
        Image_WhiteBlind.SetColor(new Color(1f, 1f, 1f, 0f));
        Image_WhiteBlind.gameObject.SetActive(true);

        Hashtable blindHashTable            = new Hashtable();
        blindHashTable.Add("from",          0);
        blindHashTable.Add("to",            0.9f);
        blindHashTable.Add("time",          0.75f);
        blindHashTable.Add("easetype",      iTween.EaseType.easeOutBack);
        blindHashTable.Add("onupdatetarget", this.gameObject);
        blindHashTable.Add("onupdate",      "onUpdateWhiteBlind");
        blindHashTable.Add("oncompletetarget", this.gameObject);
        blindHashTable.Add("oncomplete",    "onCompleteShowWhiteBlind");

        iTween.ValueTo(Image_WhiteBlind.gameObject, blindHashTable);
    }

    /// <summary>
    /// Called by iTween on every frame of the flash fades, applying the tweened value as the
    /// overlay alpha.
    /// </summary>
    private void onUpdateWhiteBlind(float _value)
    {
        Color color = Image_WhiteBlind.Color;
        color.a     = _value;
        Image_WhiteBlind.SetColor(color);
    }

    /// <summary>
    /// Fades the overlay from 0.9 back to 0 over 0.75 seconds, then hides it in
    /// onCompleteHideWhiteBlind.
    /// </summary>
    private void onCompleteShowWhiteBlind()
    {
        Hashtable hashTable = new Hashtable();

        hashTable.Add("from",       0.9f);
        hashTable.Add("to",         0);
        hashTable.Add("time",       0.75f);
        hashTable.Add("easetype",   iTween.EaseType.easeInCubic);
        hashTable.Add("onupdatetarget", this.gameObject);
        hashTable.Add("onupdate",   "onUpdateWhiteBlind");
        hashTable.Add("oncompletetarget", this.gameObject);
        hashTable.Add("oncomplete", "onCompleteHideWhiteBlind");

        iTween.ValueTo(Image_WhiteBlind.gameObject, hashTable);
    }

    /// <summary>
    /// 하얀빛 사라짐 연출 완료 후
    /// </summary>
    private void onCompleteHideWhiteBlind()
    {
        // Sets the overlay fully transparent and inactive, so the next flash starts from the same
        // state.
        Image_WhiteBlind.SetColor(new Color(1f, 1f, 1f, 0f));
        Image_WhiteBlind.gameObject.SetActive(false);

        // Opens the jaw after a 0.15 second delay; onCompleteOpenJaw then lays out the rewards.
        Hashtable hashTable1        = new Hashtable();

        hashTable1.Add("y",         JAW_OPEN_POS_Y);
        hashTable1.Add("islocal",   true); 
        hashTable1.Add("time",      0.35f); 
        hashTable1.Add("delay",     0.15f);
        hashTable1.Add("easetype",  iTween.EaseType.easeOutElastic);
        hashTable1.Add("oncompletetarget", this.gameObject);
        hashTable1.Add("oncomplete", "onCompleteOpenJaw");

        iTween.MoveTo(Image_Jaw.gameObject, hashTable1);

        Hashtable hashTable2        = new Hashtable();

        hashTable2.Add("y",         EYEBALL_HIDE_POS_Y);
        hashTable2.Add("islocal",   true);
        hashTable2.Add("time",      0.35f);
        hashTable2.Add("easetype",  iTween.EaseType.linear);

        // onCompleteRotateEyeball activated exactly one preview, so the active one slides down out
        // of view.
        GameObject previewObject    = (Image_Rotate_Item.gameObject.activeInHierarchy == true) ? Image_Rotate_Item.gameObject : Image_Rotate_Rune.gameObject;
        iTween.MoveTo(previewObject, hashTable2);

        Hashtable hashTable3        = new Hashtable();

        hashTable3.Add("x",         0);
        hashTable3.Add("y",         0);
        hashTable3.Add("islocal",   true);
        hashTable3.Add("time",      0.5f);
        hashTable3.Add("easetype",  iTween.EaseType.easeOutBack);
        hashTable3.Add("oncompletetarget", this.gameObject);

        // Returns the eyeball to its rest position; this tween has no oncomplete method.
        iTween.MoveTo(Image_Eyeball.gameObject, hashTable3);
    }

    /// <summary>
    /// Jaw가 오픈 되는 연출 광료 후, 보상 아이템 목록 표시 및 연출 끝 후 JAW 닫힘 연출 진행
    /// </summary>
    private void onCompleteOpenJaw()
    {
        SoundManager.Instance.PlayEffect("30133");

        // Builds each reward icon in its slot and sends the slots out with a stagger of 0.15
        // seconds times the slot index.
        for (int i = 0; i < m_count; i++ )
        {
            Image_ItemSlotList[i].gameObject.SetActive(true);

            string prefabPath           = string.Empty;
            // Item and cloth prefabs take an item ID, while the rune prefab takes an ID plus the
            // reward's grade.
            ItemCategory itemCategory   = ItemUtility.GetItemCategoryByItemID(m_rewardInfoList[i].RewardID);

            switch (itemCategory)
            {
                case ItemCategory.Item:     { prefabPath = "Prefabs/Prefab_Icon_Item"; } break;
                case ItemCategory.Cloth:    { prefabPath = "Prefabs/Prefab_Icon_Cloth"; } break;
                case ItemCategory.Rune:     { prefabPath = "Prefabs/Prefab_Icon_Rune"; } break;
            }

            BaseItemImage item = (GameObject.Instantiate(Resources.Load(prefabPath)) as GameObject).GetComponent<BaseItemImage>();

            if (itemCategory == ItemCategory.Rune)
            {
                (item as RuneImage).SetRuneInfo(m_rewardInfoList[i].RewardID, m_rewardInfoList[i].Grade);
            }
            else
            {
                item.SetItemID(m_rewardInfoList[i].RewardID);
            }

            item.SetSize(53f, 53f);
            item.transform.parent = Image_ItemSlotList[i].transform;
            item.transform.localPosition = new Vector3(0f, 0f, -0.5f);
            m_itemImageList.Add(item);

            float duration      = 0.55f;
            float delay         = 0.15f;

            // Spaces slots two slot widths apart, centred on 0. With width w and m_count 3 the x
            // values are -2w, 0 and 2w; with a single slot x is 0.
            float posX          = (Image_ItemSlotList[i].width * 2f) * -0.5f * (m_count - 1) + (Image_ItemSlotList[i].width * 2f) * i;
            // Alternates heights by index: even indexes go to -20 and odd indexes to
            // SLOT_SHOW_POS_Y, so slots 0, 1 and 2 sit at -20, -50 and -20.
            float posY          = (i + 1) % 2 == 0 ? SLOT_SHOW_POS_Y : -20f;

            Hashtable hashTable     = new Hashtable();
            hashTable.Add("x",      posX);
            hashTable.Add("y",      posY);
            hashTable.Add("islocal", true);
            hashTable.Add("time",   duration);
            hashTable.Add("delay",  i * delay);
            hashTable.Add("easetype",   iTween.EaseType.easeOutBack);

            // Only the last slot, which has the longest delay, chains onCompleteShowItem, and it
            // also raises the line out of view.
            if (i == (m_count - 1))
            {
                hashTable.Add("oncompletetarget", this.gameObject);
                hashTable.Add("oncomplete",     "onCompleteShowItem");

                Hashtable endHashTable      = new Hashtable();
                endHashTable.Add("y",       LINE_HIDE_POS_Y);
                endHashTable.Add("islocal", true);
                endHashTable.Add("time",    0.75f);
                endHashTable.Add("easetype",    iTween.EaseType.easeInBack);

                iTween.MoveTo(Image_Line.gameObject, endHashTable);
            }

            iTween.MoveTo(Image_ItemSlotList[i].gameObject, hashTable);
        }
    }

    /// <summary>
    /// 이펙트 재생 컴플릿
    /// </summary>
    /// <param name="_event"></param>
    private void onCompleteEffect(BaseEvent _event)
    {
        // Takes the dispatcher on the event target, removes this listener from its "complete"
        // event, and destroys that dispatcher's object.
        DispatcherObject dispatcher     = _event.GetTarget().GetComponent<DispatcherObject>();
        dispatcher.RemoveEventListener("complete", onCompleteEffect);
        GameObject.Destroy(dispatcher.gameObject);
    }

    /// <summary>
    /// 보여질 보상품이 표시된 후, 소멸 될 순서 정리 후 연출 마무리 컴플릿
    /// </summary>
    private void onCompleteShowItem()
    {
        // Clears the busy flag and stops the star loop before the captions are shown.
        m_isAnimation = false;
        iTween.Stop(Image_StarList[0].gameObject);

        foreach (SimpleSprite item in Image_StarList)
        {
            item.gameObject.SetActive(false);
        }

        for (int i = 0; i < m_count; i++)
        {
            // Shifts each slot 20 units along world z, and the caption background below uses this
            // shifted position.
            Vector3 slotPos = Image_ItemSlotList[i].transform.position;
            slotPos.z -= 20f;
            Image_ItemSlotList[i].transform.position = slotPos;
            GUIText_ItemGradeList[i].SetVisible(false);

            // 보상 확인창의 Text (+ 갯구) 처리.
            ItemCategory itemCategory   = ItemUtility.GetItemCategoryByItemID(m_rewardInfoList[i].RewardID);
            string itemName = string.Empty;
            string itemString = string.Empty;

            switch (itemCategory)
            {
                case ItemCategory.Item:
                {
                    itemName = DBManager.Instance.GetItemInfoByID(m_rewardInfoList[i].RewardID).Name;

                    // Each item caption is name plus " x" and the absolute count. Item 10004
                    // appends table string 66 with %v set to 30000 when the user's friend points
                    // exceed 30000; other items not listed append string 65 with 99 when the user
                    // holds more than 99.
                    switch (m_rewardInfoList[i].RewardID)
                    {
                        case 10001:
                        {
                            itemString = itemName + " x" + Mathf.Abs(m_rewardInfoList[i].Count);
                        }
                        break;

                        case 10002:
                        {
                            itemString = itemName + " x" + Mathf.Abs(m_rewardInfoList[i].Count);
                        }
                        break;

                        case 10003:
                        {
                            itemString = itemName + " x" + Mathf.Abs(m_rewardInfoList[i].Count);
                        }
                        break;

                        case 10004:
                        {
                            itemString = itemName + " x" + Mathf.Abs(m_rewardInfoList[i].Count);

                            if (UserDataManager.Instance.GetFriendPoint() > 30000)
                            {
                                itemString += DBManager.Instance.GetStringData(66).Replace("%v", 30000.ToString());
                            }
                        }
                        break;

                        default:
                        {
                            itemString = itemName + " x" + Mathf.Abs(m_rewardInfoList[i].Count);

                            if (UserDataManager.Instance.GetItemCountByID(m_rewardInfoList[i].RewardID) > 99)
                            {
                                itemString += DBManager.Instance.GetStringData(65).Replace("%v", 99.ToString());
                            }
                        }
                        break;
                    }
                }
                break;
                
                case ItemCategory.Rune:
                {
                    itemName = DBManager.Instance.GetRuneInfoByID(m_rewardInfoList[i].RewardID).Name;
                    itemString = itemName;

                    // A negative rune count is flipped to positive and string 65 with 99 is
                    // appended; the count then appears on the grade label, placed 5 units in front
                    // of the slot in local z.
                    int rewardCount = m_rewardInfoList[i].Count;

                    if (rewardCount < 0)
                    {
                        rewardCount *= -1;
                        itemString += DBManager.Instance.GetStringData(65).Replace("%v", 99.ToString());
                    }

                    Vector3 pos     = GUIText_ItemGradeList[i].transform.localPosition;
                    pos.z           = Image_ItemSlotList[i].transform.localPosition.z - 5f;
                    GUIText_ItemGradeList[i].transform.localPosition   = pos;

                    GUIText_ItemGradeList[i].SetText(rewardCount.ToString());
                    GUIText_ItemGradeList[i].SetVisible(true);
                }
                break;

                case ItemCategory.Cloth:
                {
                    itemName = DBManager.Instance.GetClothInfoByID(m_rewardInfoList[i].RewardID).Name;
                    // Cloth captions put the count on a second line, and append string 67 with 10
                    // when the user's copy has refine grade 10 or higher.
                    itemString = itemName + "\nx" + Mathf.Abs(m_rewardInfoList[i].Count);

                    if (UserDataManager.Instance.GetUserClothInfoByClothID(m_rewardInfoList[i].RewardID).RefineGrade >= 10)
                    {
                        itemString += DBManager.Instance.GetStringData(67).Replace("%v", 10.ToString());
                    }
                }
                break;
            }

            // Attaches an effect under the slot; closeJawToStartAnimation destroys it.
            BaseEffect effect       = EffectManager.Instance.CreateEffect("25021");

            if (effect != null)
            {
                effect.transform.parent = Image_ItemSlotList[i].transform;
                effect.transform.localPosition  = new Vector3(0f, 0f, .5f);
            }

            // 보상품 타이틀 UI 위치 조절
            Vector3 backgroundPos               = Image_DescBackgroundList[i].transform.position;
            backgroundPos.x                     = slotPos.x;
            // Puts the caption background under the slot, at three quarters of the slot height,
            // and the text sits a little above the background and 10 units nearer on z.
            backgroundPos.y                     = slotPos.y - Image_ItemSlotList[i].height * .75f;
            backgroundPos.z                     = slotPos.z;
            Image_DescBackgroundList[i].gameObject.SetActive(true);
            Image_DescBackgroundList[i].transform.position = backgroundPos;

            // 보상품 갯수 UI 위치 조절
            Vector3 countPos                    = GUIText_ItemCountList[i].transform.position;
            countPos.x                          = backgroundPos.x;
            countPos.y                          = backgroundPos.y + GUIText_ItemCountList[i].GetSize() * .75f;
            countPos.z                          = backgroundPos.z - 10f;
            GUIText_ItemCountList[i].SetText(itemString);
            GUIText_ItemCountList[i].transform.position    = countPos;
            GUIText_ItemCountList[i].SetVisible(true);
        }

        // Keeps the rewards on screen for 4 seconds before clearing them and closing the jaw.
        Invoke("closeJawToStartAnimation", 4f);
    }

    /// <summary>
    /// 가챠몬 연출 완료
    /// </summary>
    private void completeAnimation()
    {
        // Notifies listeners of this DispatcherObject, passing this object as the target, that the
        // whole sequence has finished.
        DispatchEvent(new BaseEvent("complete", this.gameObject));
    }

    /// <summary>
    /// Updates the stars' alpha during a twinkle.
    /// </summary>
    /// <param name="_value">Value.</param>
    private void onUpdateTwinkle(float _value)
    {
        // Applies one alpha to every star, so they all twinkle together.
        Color color = new Color(1f, 1f, 1f, _value);

        foreach (SimpleSprite item in Image_StarList)
        {
            item.SetColor(color);
        }
    }

    /// <summary>
    /// Fades the stars back down once they have twinkled in.
    /// </summary>
    private void onCompleteTwinkleIn()
    {
        // Fades the stars from 1 back to 0.25 over 1.7 seconds after a 0.3 second pause, then
        // calls twinkleStars again, for a 4 second cycle in all.
        Hashtable hashTable     = new Hashtable();
        hashTable.Add("from",   1);
        hashTable.Add("to",     0.25f);
        hashTable.Add("delay",  0.3f);
        hashTable.Add("time",   1.7f);
        hashTable.Add("easetype",   iTween.EaseType.easeInCirc);
        hashTable.Add("onupdatetarget", this.gameObject);
        hashTable.Add("onupdate",   "onUpdateTwinkle");
        hashTable.Add("oncompletetarget", this.gameObject);
        hashTable.Add("oncomplete", "twinkleStars");

        iTween.ValueTo(Image_StarList[0].gameObject, hashTable);
    }

    private void onCompleteRollback()
    {
        // Waits 0.25 seconds after the jaw has closed before dispatching the complete event.
        Invoke("completeAnimation", 0.25f);
    }

#endregion
}
