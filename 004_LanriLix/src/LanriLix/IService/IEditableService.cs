/*
 * A contract for edit operations on drawing entities. Each operation returns a bool and takes its
 * entity sets as untyped IEnumerable. Operations that produce entities hand them back through out
 * parameters: as objects for Copy, Trim and Fillet, and as handles for Burst and Explode.
 */
using System.Collections;
using System.Collections.Generic;
using HmGeometry;

namespace LanriLix.IService
{
    /// <summary>도면 객체 편집 서비스 (도면 문서가 구현하고 HmServiceLocator에 파일명으로 등록된다)</summary>
    public interface IEditableService
    {
        object GetDravoTo();

        bool Move(IEnumerable i_hmEnts, HmVector3D i_vector);

        /// <summary>
        /// i_useRadian defaults to true, so callers that omit it get the radian form.
        /// </summary>
        bool Rotate(IEnumerable i_hmEnts, double i_ang, HmVector3D i_axis, HmPoint3D i_center, bool i_useRadian = true);

        bool Scale(IEnumerable i_hmEnts, double i_sclFac, HmPoint3D i_center);

        bool Mirror(IEnumerable i_hmEnts, HmPoint3D i_mirrorPt1, HmPoint3D i_mirrorPt2);

        bool Copy(IEnumerable i_hmEnts, HmVector3D i_displace, out IEnumerable<object> o_newEnts);

        bool Burst(ICollection<long> i_handles, out IEnumerable<long> o_hdlsExploded);

        bool Explode(ICollection<long> i_handles, out IEnumerable<long> o_hdlsExploded);

        bool Trim(IEnumerable i_hmHosts, IEnumerable i_hmBounds, IEnumerable<HmPoint3D> i_pickPts, out IEnumerable o_resHmEnts);

        bool Extend(IEnumerable i_hmHosts, IEnumerable i_hmBounds, IEnumerable<HmPoint3D> i_pickPts);

        bool Fillet(IEnumerable i_hmHosts, IEnumerable i_hmGuests, IEnumerable<HmPoint3D> i_hostPickPts, IEnumerable<HmPoint3D> i_guestPickPts,
            double i_radius, bool i_adjustHostLen, bool i_adjustGuestLen, out IEnumerable o_resEnts);
    }
}
