/// <summary>
/// Serializable choice between the left and right edge.
/// </summary>
[System.Serializable]
public enum SnapEdge 
{
    Left,
    Right
}
