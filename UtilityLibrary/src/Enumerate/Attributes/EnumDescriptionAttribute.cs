using System;
using Newtonsoft.Json;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Enumerate.Attributes
{
    /// <summary>
    /// 枚举型字段描述属性类
    /// </summary>
    public sealed class EnumDescriptionAttribute : Attribute
    {
        /// <summary>
        /// 获取或设置枚举型字段描述。
        /// </summary>
        public string Desc { get; set; } = null;
    }
}
