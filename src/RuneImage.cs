/// <summary>
/// A rune's icon, which also shows its grade.
/// </summary>
public class RuneImage : BaseItemImage
{
    protected GOSRun.RuneGrade  m_grade;

    public void SetRuneInfo(int _runeID, GOSRun.RuneGrade _grade)
    {
        this.SetItemID(_runeID);
        this.m_grade    = _grade;
    }
}
