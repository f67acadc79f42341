namespace Galtarix.Eclipse.EclipseStorage
{
    public static class BatchWorkflowClient { }
}
