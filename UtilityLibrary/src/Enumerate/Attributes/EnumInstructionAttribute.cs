using System;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Enumerate.Attributes
{
    

    /// <summary>
    /// 枚举型指令属性类
    /// </summary>
    public sealed class EnumInstructionAttribute : Attribute
    {
        /// <summary>
        /// 获取或设置参数匹配查找方式。
        /// </summary>
        public StringComparison Comparison { get; set; } = StringComparison.Ordinal;
    }
}
