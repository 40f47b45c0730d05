// Stand-in for the rest of the Unity API the scripts use: value types, inspector marks, Screen,
// Application (no browser: it prints), Debug, PlayerPrefs (in memory), WWW (real HTTP through
// System.Net.Http) and an audio source that prints the clip it plays.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;

namespace UnityEngine
{
    public record struct Vector2(float x, float y);

    public record struct Vector3(float x, float y, float z);

    public record struct Rect(float x, float y, float width, float height);

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color black => new Color(0, 0, 0, 1);
        public static Color white => new Color(1, 1, 1, 1);
    }

    public enum TextAnchor
    {
        MiddleCenter
    }

    public struct Resolution
    {
        public int width;
        public int height;
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        /// <summary>
        /// The size is ignored here, unlike Unity, which allocates a texture of that width and
        /// height.
        /// </summary>
        public Texture2D(int width, int height)
        {
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class Header : Attribute
    {
        public Header(string header)
        {
        }
    }

    public class Multiline : Attribute
    {
    }

    public class WaitForEndOfFrame
    {
    }

    public static class Screen
    {
        /// <summary>
        /// Width and height are fixed here, whereas Unity reports the real window size.
        /// </summary>
        public static int width => 960;
        public static int height => 600;
        public static Resolution currentResolution => new Resolution { width = width, height = height };
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }

        public static void ExternalEval(string script)
        {
            Debug.Log("ExternalEval " + script);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static string GetString(string key)
        {
            return values.GetValueOrDefault(key, string.Empty);
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value.ToString();
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    /// <summary>An HTTP request, done when constructed: a POST when it has a body, else a GET.</summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        /// <summary>
        /// Progress is fixed at 1 here. Unity's value climbs from 0 while the download runs.
        /// </summary>
        public float progress => 1;
        public string error { get; }
        public string text { get; } = string.Empty;

        public WWW(string url) : this(url, null, new Dictionary<string, string>())
        {
        }

        public WWW(string url, byte[] postData, Hashtable headers) : this(url, postData, ToDictionary(headers))
        {
        }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
            if (postData != null)
            {
                request.Content = new ByteArrayContent(postData);
            }
            foreach (var header in headers)
            {
                if (header.Key == "Content-Type")
                {
                    request.Content.Headers.ContentType = MediaTypeHeaderValue.Parse(header.Value);
                }
                else
                {
                    request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }
            try
            {
                using HttpResponseMessage response = client.Send(request);
                text = response.Content.ReadAsStringAsync().Result;
                error = response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        static Dictionary<string, string> ToDictionary(Hashtable headers)
        {
            var result = new Dictionary<string, string>();
            foreach (DictionaryEntry entry in headers)
            {
                result[(string)entry.Key] = (string)entry.Value;
            }
            return result;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log("PlayOneShot " + clip?.name);
        }
    }
}
