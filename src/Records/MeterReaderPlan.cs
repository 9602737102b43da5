/*
 * A reading plan for one meter client, whose Id is generated when it is stored.
 */
using System;
using Zalvotia.Ics.MeterReader.Clients;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.MeterReader.Records;

public class MeterReaderPlan : AggregateRoot<Guid>
{
    public virtual MeterReaderClient Client { get; set; }
}
