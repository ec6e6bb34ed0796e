/*
 * Shows the assigned banner sprite on start, then destroys its own object one second later.
 */
using UnityEngine;
using PathologicalGames;

public class LevelDisplay:MonoBehaviour
{
	//定义了一个显示级别横幅的对象
	public Sprite spr;
	void Start()
	{
		//将贴图指定给Sprite组件
		GetComponent<SpriteRenderer>().sprite = spr;
		//调用函数销毁自己
		Dell();
	}
	public void Dell()
	{
		//1秒后销毁
		GameObject.Destroy(gameObject, 1.0f);
	}
}
