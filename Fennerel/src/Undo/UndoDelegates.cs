namespace Fennerel.Undo
{
    /// <summary>
    /// 设置一个值，并返回被替换的值
    /// </summary>
    /// <param name="value">新值</param>
    /// <returns>被替换的值</returns>
    public delegate object SetValue(object value);

    /// <summary>
    /// 在指定索引位置插入一个对象
    /// </summary>
    public delegate void Insert(int index, object value);

    /// <summary>
    /// 添加一个对象
    /// </summary>
    public delegate void Add(object value);

    /// <summary>
    /// 移除一个对象
    /// </summary>
    public delegate void Remove(object value);

    /// <summary>
    /// 移除指定索引位置的对象
    /// </summary>
    public delegate void RemoveAt(int index);

    /// <summary>
    /// 移除从指定索引位置开始的若干对象
    /// </summary>
    public delegate void RemoveRange(int index, int count);

    /// <summary>
    /// 设置一维数组指定位置的值，并返回被替换的值
    /// </summary>
    public delegate object SetOneArray(int index, object value);

    /// <summary>
    /// 设置二维数组指定位置的值，并返回被替换的值
    /// </summary>
    public delegate object SetTwoArray(int index1, int index2, object value);
}
