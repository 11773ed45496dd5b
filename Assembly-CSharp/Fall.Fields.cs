using UnityEngine;

public partial class Fall {
	/// <summary>
	/// Pieces per CreateSegment call. Zero or a negative value creates none.
	/// </summary>
	public int segmentPrefabCount;
	public float pieceLength;
	public Vector3 startPositionOffset;
	public GameObject prefab;//what each piece is made from
	private int pieceNumber;//count of pieces made so far
}
