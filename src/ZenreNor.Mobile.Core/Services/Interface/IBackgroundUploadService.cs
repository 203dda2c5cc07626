/*
 * Schedules and unschedules two background jobs: the mutation upload task and a general upload.
 */
namespace ZenreNor.Mobile.Core.Services.Interface
{
    public interface IBackgroundUploadService
    {
        void ScheduleMutationUploadTask();
        void UnscheduleMutationUploadTask();

        void ScheduleUpload();
        void UnscheduleUpload();
    }
}
