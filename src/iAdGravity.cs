using UnityEngine;

/// <summary>
/// TOP is set to 0 and BOTTOM to 1, so TOP is this type's default value.
/// </summary>
public enum iAdGravity{
	TOP		= 0x00,	//上
	BOTTOM	= 0x01,	//下
}
