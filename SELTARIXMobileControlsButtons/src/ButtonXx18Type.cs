/*
 * Enumeration of 25 members, _a through _y, implicitly numbered zero to 24.
 */
using System.Windows.Forms;
using SELTARIX.Mobile.Properties;


namespace SELTARIX.Mobile.Controls.Buttons
{
    public enum ButtonXx18Type
    {
        _a,
        _b,
        _c,
        _d,
        _e,
        _f,
        _g,
        _h,
        _i,
        _j,
        _k,
        _l,
        _m,
        _n,
        _o,
        _p,
        _q,
        _r,
        _s,
        _t,
        _u,
        _v,
        _w,
        _x,
        _y
    }
}
