namespace WebSrv.Entities.Rental;

/// <summary>A rented server of the rental list.</summary>
public sealed class RentalGameEntity : EntityBase
{
    public string? Name { get; set; }
    public int PlayerCount { get; set; }
    public string? BriefSummary { get; set; }
    public string? MCVersion { get; set; }
    public string? ImageURL { get; set; }
}
