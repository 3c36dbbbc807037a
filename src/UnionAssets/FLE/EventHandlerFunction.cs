/*
 * Callback signature for handlers that take no arguments and return nothing.
 */
using UnityEngine;

namespace UnionAssets.FLE {
	public delegate void EventHandlerFunction();
}
