using System;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;

//
// 有关程序集的常规信息通过下列
// 特性集控制。更改这些特性值可修改
// 与程序集关联的信息。
//
[assembly: AssemblyTitle("Fennerel.Forms")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("Fennerel.Forms")]
[assembly: AssemblyCopyright("Copyright ©  2011")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

//将 ComVisible 设置为 false 使此程序集中的类型
//对 COM 组件不可见。  如果需要从 COM 访问此程序集中的类型，
//请将此类型的 ComVisible 特性设置为 true。
[assembly: ComVisible(false)]

//如果此项目向 COM 公开，则下列 GUID 用于类型库的 ID
[assembly: Guid("3b9cfb1f-6d91-449f-8c2c-cf32134bec3b")]

//程序集的版本信息由下面四个值组成: 
//
//      主版本
//      次版本 
//      内部版本号
//      修订号
//
// 可以指定所有这些值，也可以使用“修订号”和“内部版本号”的默认值，
// 方法是按如下所示使用“*”: 

[assembly: NeutralResourcesLanguageAttribute("zh-CHS")]

[assembly: AssemblyVersion("5.20.0.0")]
[assembly: AssemblyFileVersion("5.20.0.0")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Fennerel.Forms.Json.Serialize")]
