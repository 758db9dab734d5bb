using UnityEngine;

[ExecuteInEditMode]
class DebugObj : MonoBehaviour
{

    Vector3 old_pos = Vector3.zero; //старая позиция (чтобы контролировать появление события по изменению позиции)

    internal PositionChangedHandler callback; //событие

    internal int index = -1; //индекс объекта в массиве

    [SerializeField]
    internal Vector3 ObjecPos;

    void Start()
    {
        CalcPos(old_pos);
    }


    /// <summary>
    /// преобразование в некоторую систему координат
    /// </summary>
    /// <param name="pos">позиция объекта</param>
    /// <returns>преобразованные координаты</returns>
    private Vector3 CalcPos(Vector3 pos)
    {
        Vector3 res = (pos - Scene.m_Pos0);
        res.y -= Scene.m_RealHorizont;
        res.y *= -1;
        return res;
    }

    int old_lvl = 0;
    [SerializeField]
    int lvl = 0;


    [ExecuteInEditMode]
    void Update()
    {
        //обновляем объект в случае его изменения (перетаскивания, инициализации и тд.)
        if (gameObject.transform.position != old_pos || old_lvl != lvl)
        {
            if (callback != null)
                callback(gameObject.transform.position, index, lvl);

            old_pos = gameObject.transform.position;
            old_lvl = lvl;

            ObjecPos = CalcPos(old_pos);
        }
    }
}
