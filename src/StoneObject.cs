/// <summary>
/// One stone held by a GroupStone.
/// </summary>
[System.Serializable]
public class StoneObject
{
}
