/*
 * Spins the object about the world up axis at a frame-rate-independent speed.
 */
using UnityEngine;

namespace DynamicShadowProjector.Sample
{
	/// <summary>
	/// サンプル用簡易回転スクリプト.
	/// </summary>
	/// <remarks>
	/// サンプル用簡易回転スクリプトです。
	/// このスクリプトは参考用サンプルスクリプトであり、本制作物に含まれません。
	/// </remarks>
	public class Rotate : MonoBehaviour {
		/// <summary> 回転速度 </summary>
		public float	m_rotateSpeed = 90f/* 度/秒 */;
		
		
		/// <summary>
		/// 更新.
		/// </summary>
		void		Update() {
			// At 90 degrees per second and 60 fps, each frame turns 1.5 degrees.
			transform.rotation = Quaternion.AngleAxis(m_rotateSpeed * Time.deltaTime, Vector3.up) * transform.rotation;
		}
	}
}
