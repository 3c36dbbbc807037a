/*
 * Two photo size choices, small and normal, numbered 0 and 1.
 */
using UnityEngine;

 public enum GK_PhotoSize {
		GKPhotoSizeSmall,
		GKPhotoSizeNormal
}
