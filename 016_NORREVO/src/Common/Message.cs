/*
 * Looks up a string by key in the project's resources through ResourceManager.GetString, which
 * returns null for an unknown key.
 */
using System.Text;
using NORREVO.Properties;
namespace NORREVO.Common{
    /// <summary>
    /// リソースからメッセージを取得
    /// </summary>
    public class Message{
        /// <summary>
        /// メッセージを取得
        /// </summary>
        /// <returns>メッセージ</returns>
        public static string GetMessage(string key){
            return Resources.ResourceManager.GetString(key);
        }
    }
}
