using System;
using UnityEngine;

[Serializable]
public partial class Fall : MonoBehaviour {
	public Fall() {
		segmentPrefabCount = 10;//count of prefabs in each segment
		pieceLength = 20;//length of each prefab
		startPositionOffset = Vector3.zero;
	}

	public virtual void Start() {
		// Both delay and interval are ten seconds, so rows appear at 10s, 20s, 30s.
		InvokeRepeating("CreateSegment", 10, 10);//Wait t=10 sec till create the first platform
	}

	public virtual void CreateSegment() {//create a row of prefabs
		for (var i = 0; i < segmentPrefabCount; i++) {
			CreatePiece();
		}
	}

	public virtual void CreatePiece() {
		// pieceNumber is never reset, so each row continues from the last: with 20 length, row two
		// starts at z=200.
		var positionOfObj = startPositionOffset + Vector3.forward * (pieceNumber * pieceLength);
		Instantiate(prefab, positionOfObj, Quaternion.identity);
		pieceNumber++;
    }
}
