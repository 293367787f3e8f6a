/*
 * Pairs an event key with a parameter list that starts empty rather than null.
 */
using System.Collections.Generic;

public class ThreadEvent
{
    public string EventKey;
    public List<object> EventParams = new List<object>();
}
