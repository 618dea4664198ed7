/*
 * Declares managed bindings for two COM interfaces of an external component, plus an enum used as
 * one method's parameter type. ComImport with InternalCall means none of the methods has a managed
 * body. Each call goes through the runtime's COM interop to an object that the component supplies,
 * matched by the interface GUID. Strings are marshaled as BSTRs and object arguments as IDispatch
 * pointers.
 */
namespace WelraVan {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// With no InterfaceType attribute the interface is treated as dual, so early-bound calls use
    /// vtable slots in declaration order. Reordering, adding or removing members breaks the binding
    /// even if DispIds stay the same.
    /// </summary>
    [ComImport()]
    [Guid("3C0D48FB-D946-4722-9420-DE0ABCDF189F")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)]
    public interface _xnGuiXP {

        /// <summary>
        /// The runtime turns the returned BSTR into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809344)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string xnWhoCreatedMe();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809345)]
        bool xnXPInterfaceActive();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809346)]
        bool xnInitCommonControls();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809347)]
        void xnDrawGradient(
                        [In()] int hDC, 
                        [In()] int lLeft, 
                        [In()] int lTop, 
                        [In()] int lRight, 
                        [In()] int lBottom, 
                        [In()] int lEndColour, 
                        [In()] int lStartColour, 
                        [In()] bool bVertical = false);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809348)]
        void xnMakeTransparentControl(
                        [In(), Out(), MarshalAs(UnmanagedType.IDispatch)] ref object fControls);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809349)]
        void xnPreparaTabs(
                        [In(), Out(), MarshalAs(UnmanagedType.IDispatch)] ref object objForm, 
                        [In()] int lBckColor = -1, 
                        [In()] bool bResize = false);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809350)]
        void xnApplyXpTheme(
                        [In(), Out(), MarshalAs(UnmanagedType.IDispatch)] ref object obj, 
                        [In(), MarshalAs(UnmanagedType.BStr)] string sClassTheme, 
                        [In()] int lPart);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809351)]
        int xnGetFontsDPI();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809352)]
        double xnGetAspectRatio();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809353)]
        int xnGetSystemMetrics([In()] xn_eSystemMetrics iMetric);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809354)]
        void xnGetAbsolutePosition(
                        [In(), MarshalAs(UnmanagedType.IDispatch)] object objControl, 
                        [In(), Out()] ref double dLeft, 
                        [In(), Out()] ref double dTop);
    }

    [ComImport()]
    [Guid("AF27DA4B-6496-4867-AA90-CBC72E28C84B")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)]
    public interface _xnMD5 {

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809360)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string xnMD5([In(), Out(), MarshalAs(UnmanagedType.BStr)] ref string sValue);
    }

    /// <summary>
    /// With no named members, callers must cast integer values to this type.
    /// </summary>
    public enum xn_eSystemMetrics {
    }
}
