/*
 * Creates one shared T on the first read of instance and returns that same object afterwards. T
 * needs a parameterless constructor.
 */
using UnityEngine;

//在unity里不好实现单例(例如要和刷新方法，挂组件)，而且刷新方法是放到管理器里统一执行的

public class Singleton<T> where T:class, new()
{
    static T _instance;

    public static T instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new T();
            }
            return _instance;
        }
    }
}
