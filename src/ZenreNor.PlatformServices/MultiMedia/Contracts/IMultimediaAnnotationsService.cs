/*
 * Declares one synchronous operation that creates an annotation from a canvas height and width, an
 * AnnotationType and a list of AnnotationDetail entries, returning a MULTIMED_DDRANNOTA object.
 * questionItem carries class id VRLIJST_TREELAY and HiXParameter(true), and the patient
 * requirement is DoesNotMatter.
 */
using ZenreNor.PlatformServices.MultiMedia.Contracts.Enums;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;

namespace ZenreNor.PlatformServices.MultiMedia.Contracts
{
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IMultimediaAnnotationsService
    {
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.DoesNotMatter)]
        [OperationContract]
        [return: HiXClassId(ClassId="MULTIMED_DDRANNOTA")]
        ExchangeObject AddNewAnnotation(int canvasHeight, int canvasWidth, AnnotationType type, List<AnnotationDetail> annotationDetails, [HiXClassId(ClassId="VRLIJST_TREELAY")][ HiXParameter(true)] HiXObjectReference questionItem, ServiceViewOptions options);
    }
}
