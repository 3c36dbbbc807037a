/*
 * Two image formats, PNG and JPEG, for loading gallery images.
 */
using UnityEngine;

public enum IOSGalleryLoadImageFormat {
	PNG,
	JPEG
}
