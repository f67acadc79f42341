namespace Galtarix.Eclipse.JobsManagement.WorkflowSvc
{
    public interface IWorkflowService { }
}
