/*
 * Read-only event record holding a type string and arbitrary data, plus an optional GameObject and
 * RMetaEventHandler. Every field is set only by the constructor.
 */
using UnityEngine;

public class RMetaEvent
{
    private string _type;

    private object _data;

    private GameObject _gameObject;

    private RMetaEventHandler _handler;

    /// <summary>
    /// The GameObject and handler are null when omitted.
    /// </summary>
    public RMetaEvent(string type, object data, GameObject gameObject = null, RMetaEventHandler handler = null)
    {
        _type = type;
        _data = data;
        _gameObject = gameObject;
        _handler = handler;
    }

    public string type
    {
        get { return _type; }
    }

    public object data
    {
        get { return _data; }
    }

    public GameObject GameObject
    {
        get { return _gameObject; }
    }

    public RMetaEventHandler Handler
    {
        get { return _handler; }
    }
}
