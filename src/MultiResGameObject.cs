/*
 * At startup, scales an object's X size and X position by the screen's width-to-height ratio
 * relative to an 800x480 design, so the object keeps the same width relative to the screen. Two
 * public flags decide which of the two corrections run.
 */
using UnityEngine;
using PathologicalGames;

public class MultiResGameObject:MonoBehaviour
{
    public bool MultiresPosition = true;
    public bool MultiresScale = true;
    void Start()
    {
        //在Unity里开发用的分辨率是800x480
        //我们假定它的宽为1，高为800/480=1.6667。宽/高等于0.6

        //获取当前屏幕的宽度和高度(像素）
        float t_nScreenWidth = Screen.width;
        float t_nScreenHeight = Screen.height;
        //自身原始缩放比例
        float x0 = transform.localScale.x;

        //缩放校正:  追求的是相对宽度不变
        float x = x0 * 480 / 800 * t_nScreenWidth / t_nScreenHeight;
        if (MultiresScale)//校正x的大小。越扁，贴图放的越大；越细，贴图放的越小。
        {
            this.transform.localScale = new Vector3(x, this.transform.localScale.y, this.transform.localScale.z);
            //sprite的元素可以用transform来修改宽高..
        }
        if (MultiresPosition)//如果为true,对该物体执行下面的修改。
        {
            //坐标校正:按屏幕宽高比缩放X坐标
            float a = transform.localPosition.x * 480 / 800 * t_nScreenWidth / t_nScreenHeight;

            this.transform.localPosition = new Vector3(a, this.transform.localPosition.y, this.transform.localPosition.z);//改变X坐标
        }
    }
}
