using System.Collections.Generic;

public enum heroState
{
    Idle,
    Attack,
}

/// <summary>
/// Cycles through a plant's attack animations; the index stays on the current one until moveNext.
/// </summary>
public class ActionPool
{
    public List<string> list = new List<string>();
    private int _index;

    public string getCurAction()
    {
        return list[_index];
    }

    public int getCurIndex()
    {
        return _index;
    }

    public void moveNext()
    {
        _index = (_index + 1) % list.Count;
    }
}
