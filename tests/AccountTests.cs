/*
 * Checks the account and password validators against message IDs from DBManager, the SHA-1 helper
 * against a fixed digest, and how AccountUtility.AppliedAccountData fills the shared
 * UserDataManager singleton. The data tests use TestScene.SampleAccount(2000) as input. Because
 * every test works on the same singleton, each one first puts it into a known state before
 * asserting.
 */
using System.Linq;
using GOSRun;
using Xunit;

public class AccountTests
{
    /// <summary>
    /// Each row is expected to trip at most one rule, named by its message ID; the first row
    /// expects whatever GetStringData returns for ID 0.
    /// </summary>
    [Theory]
    [InlineData("runner7", 0)]
    [InlineData("abc", 228)]
    [InlineData("あいうえおかきくけこ", 228)]
    [InlineData("あいう", 229)]
    [InlineData("run ner", 230)]
    public void AccountIsCheckedByTheFirstBrokenRule(string _account, int _stringID)
    {
        Assert.Equal(DBManager.Instance.GetStringData(_stringID), AccountUtility.GetInvalidMessageForAccount(_account));
    }

    [Theory]
    [InlineData("secret1", 0)]
    [InlineData("秘密secret", 232)]
    [InlineData("sec-ret", 231)]
    [InlineData("sec ret", 233)]
    [InlineData("abc", 234)]
    public void PasswordIsCheckedByTheFirstBrokenRule(string _password, int _stringID)
    {
        Assert.Equal(DBManager.Instance.GetStringData(_stringID), AccountUtility.GetInvalidMessageForPasswrod(_password));
    }

    [Fact]
    public void PasswordHashIsLowerCaseHexSHA1()
    {
        // This is the well-known SHA-1 digest of "abc" as 40 lowercase hex digits, so the test
        // checks both the hash and its formatting.
        Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", AccountUtility.ConvertToSHA1Hash("abc"));
    }

    [Fact]
    public void RegisteredAccountFillsTheUserData()
    {
        // This resets the singleton first, so the account is applied over a known state rather
        // than whatever an earlier test left behind.
        UserDataManager.Instance.AppliedDummyData();
        AccountUtility.AppliedAccountData(TestScene.SampleAccount(2000));

        UserDataManager user = UserDataManager.Instance;
        Assert.Equal(2000, user.GetGoldCount());
        Assert.Equal(300, user.GetFriendPoint());
        Assert.Equal(3, user.GetItemCountByID(10011));
        Assert.Equal(1, user.GetItemCountByID(10015));
        Assert.Equal(1, user.GetUserClothInfoByClothID(1001).RefineGrade);
        UserRuneInfo rune = user.GetUserRuneInfoBySeq(2);
        // The rune's ID, grade and refine level are compared as one tuple, so a failure shows all
        // three values.
        Assert.Equal((102, RuneGrade.B, 3), (rune.ID, rune.Grade, rune.RefineLevel));
        Assert.Equal(2.5f, rune.SubOptionInfoList.Single().Value);
        Assert.Equal(1500, user.GetRuneRefineInfo(RuneGrade.A, 4).NeededGold);
    }

    [Fact]
    public void AccountWithoutNicknameGetsTheStartingProfile()
    {
        // A full account is applied first, so the asserts show that the unregistered one replaces
        // its gold and runes, not that they were never set.
        AccountUtility.AppliedAccountData(TestScene.SampleAccount(2000));
        UserAccountInfo unregistered = TestScene.SampleAccount(2000);
        unregistered.GameInfo.Nickname = "";

        AccountUtility.AppliedAccountData(unregistered);

        Assert.Equal(1000, UserDataManager.Instance.GetGoldCount());
        // ID 0 at sequence 2 shows the sample account's rune 102 is no longer there.
        Assert.Equal(0, UserDataManager.Instance.GetUserRuneInfoBySeq(2).ID);
    }
}
