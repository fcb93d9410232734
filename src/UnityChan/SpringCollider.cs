/*
 * Holds a radius and, when selected in the editor, draws it as a green wire sphere at the object's
 * position.
 */
using UnityEngine;

namespace UnityChan
{
	//オブジェクトに対する素朴な当たり判定クラス
	//尻尾とかのシミュレーションに丸の当たり判定を付けて使う
	//位置ベースだから、制御で飛ばしたりするとうまくいかないかも

	public class SpringCollider : MonoBehaviour
	{
		//半径
		public float radius = 0.5f;
		private void OnDrawGizmosSelected()
		{
			Gizmos.color = Color.green;			
			Gizmos.DrawWireSphere(transform.position, radius);
		}
	}
}
