public partial class Fall {
	public int segmentPrefabCount;
	public float pieceLength;
	public UnityEngine.Vector3 startPositionOffset;
	public UnityEngine.GameObject prefab;//what each piece is made from
	private int pieceNumber;//count of pieces made so far
}
