namespace DALTATO.Integration
{
    /// <summary>Link to the ERP's integration services; injected into every controller, no job calls it.</summary>
    public interface IIntegrationManagerForCore { }

    public class IntegrationManagerForCore : IIntegrationManagerForCore { }
}
