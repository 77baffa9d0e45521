/*
 * Checks connectivity once on Start by synchronously opening a stream to a fixed web address. Any
 * exception counts as offline. On success the object destroys itself, so it stays in the scene
 * only when the request fails.
 */
using System;
using System.IO;
using System.Net;
using UnityEngine;

public class CheckInternet : MonoBehaviour
{
    public bool CheckForInternetConnection()
    {
        var client = new WebClient();
        Stream stream = null;

        try
        {
            stream = client.OpenRead("http://www.google.com");
            return true;
        }
        catch (Exception)
        {
            return false;
        }
        finally
        {
            if (client != null) client.Dispose();
            if (stream != null) stream.Dispose();
        }


    }
    void Start()
    {
        if (CheckForInternetConnection())
        {
            Destroy(gameObject);
            return;
        }

    }

    // Update is called once per frame
    void Update()
    {

    }

}
