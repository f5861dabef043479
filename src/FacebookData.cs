/*
 * Holds one friend's display name and picture. Awake sets them to "loading" and the loading
 * texture, and they stay that way until the coroutines started by LoadFacebookName and
 * LoadFacebookPicture finish. The name comes from a POST of the id to the game's services, and the
 * picture from the Graph API picture endpoint.
 */
using UnityEngine;
using System.Collections;

public class FaceBookData : MonoBehaviour
{
    public string fbname;
    public Texture2D fbpicture;
    WWW m_wwwName;
    WWW m_wwwPicture;

    void Awake ()
    {
        fbname = "loading";
        fbpicture = Resources.Load("textures/loading") as Texture2D;
    }

    public void LoadFacebookName(string p_id)
    {
        StartCoroutine(GetName(p_id));
    }
    public void LoadFacebookPicture(string p_id)
    {
        StartCoroutine(GetPicture(p_id));
    }

    public IEnumerator GetName(string p_id)
    {
        WWWForm form = new WWWForm();
        form.AddField("id", p_id);
        m_wwwName = new WWW ("http://services.example/social/facebook/getfriendname.php", form);
        yield return m_wwwName;

        fbname = m_wwwName.text;
    }
	
    IEnumerator GetPicture(string p_id)
    {
        m_wwwPicture = new WWW("http://graph.facebook.com/" + p_id + "/picture");
        yield return m_wwwPicture;

        fbpicture = m_wwwPicture.texture;
    }
}
