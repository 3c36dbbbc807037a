/*
 * Calls LobiRec.CameraPreRender whenever Unity raises OnPreRender before this camera renders.
 */
using UnityEngine;

namespace Kayac.Lobi.SDK
{
	public class LobiRecCamera : MonoBehaviour
	{
        void OnPreRender()
        {
            LobiRec.CameraPreRender();
        }
	}
}
