/*
 * Task-returning mirror of IMultimediaAnnotationsService. Its Name values publish
 * AddNewAnnotationAsync as AddNewAnnotation under that contract with the same parameters, class
 * ids and patient setting, so the two interfaces must change together to stay matched; the canvas
 * sizes are plain ints with no range set here.
 */
using ZenreNor.PlatformServices.MultiMedia.Contracts.Enums;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.MultiMedia.Contracts
{
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IMultimediaAnnotationsService")]
    public interface IMultimediaAnnotationsServiceAsync
    {
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.DoesNotMatter)]
        [OperationContract(Name = "AddNewAnnotation")]
        [return: HiXClassId(ClassId="MULTIMED_DDRANNOTA")]
        Task<ExchangeObject> AddNewAnnotationAsync(int canvasHeight, int canvasWidth, AnnotationType type, List<AnnotationDetail> annotationDetails,[HiXClassId(ClassId="VRLIJST_TREELAY")][ HiXParameter(true)] HiXObjectReference questionItem, ServiceViewOptions options);
    }
}
