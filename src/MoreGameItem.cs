/*
 * Plain serializable data holders: MoreGameItem stores a game's id, name and icon URL, and
 * MoreGamItemWrapper holds a list of them.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using UnityEngine;


[Serializable]
public class MoreGameItem
{
    public string GameID;
    public string GameName;
    public string IconUrl;
}

[Serializable]
public class MoreGamItemWrapper
{

    public List<MoreGameItem> items = new List<MoreGameItem>();

    public MoreGamItemWrapper()
    {
        items = new List<MoreGameItem>();
    }
}
