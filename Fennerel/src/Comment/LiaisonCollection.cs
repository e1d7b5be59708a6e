using System.Collections.ObjectModel;
using System.Reflection;

namespace Fennerel.Comment
{
    /// <summary>
    /// Liaison 的集合，可按成员名称访问
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class LiaisonCollection : Collection<Liaison>
    {
        /// <summary>
        /// 获取指定成员名称的 Liaison，没有时返回 null
        /// </summary>
        /// <param name="memberName">成员名称</param>
        public Liaison this[string memberName]
        {
            get
            {
                // Linear search. The collection accepts duplicate names, and the first match is
                // returned.
                foreach (Liaison l in this)
                {
                    if (l.MemberName == memberName)
                        return l;
                }
                return null;
            }
        }
    }
}
