/*
 * Loads a local image file as a Sprite: the whole file is read into bytes, decoded into a texture
 * and wrapped in a sprite that spans the full texture.
 */
using UnityEngine;
using System.IO;

/// <summary>
/// 从本地文件读取图片
/// </summary>
public class PictureHelper : MonoBehaviour
{
    public static string DownPicUseAssPicName(string m_PicName)
    {
        return string.Empty;
    }

    public static Sprite LoadPic(string m_Path)
    {
        Texture2D m_Tex = new Texture2D(1, 1);
        // LoadImage replaces the 1x1 size with the decoded image's own width and height, and the
        // Rect below then uses that size.
        m_Tex.LoadImage(ReadPNG(m_Path));
        Sprite m_Img = new Sprite();
        m_Img = Sprite.Create(m_Tex, new Rect(0, 0, m_Tex.width, m_Tex.height), new Vector2(0, 0));

        return m_Img;
    }
    public static byte[] ReadPNG(string path)
    {
        FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
        fileStream.Seek(0, SeekOrigin.Begin);
        byte[] buffer = new byte[fileStream.Length];//创建文件长度缓冲区
        fileStream.Read(buffer, 0, (int)fileStream.Length);//读取文件
        fileStream.Close();//关闭文件流
        fileStream.Dispose();//释放流
        fileStream = null;
        return buffer;
    }
}
