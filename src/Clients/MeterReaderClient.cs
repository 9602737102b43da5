/*
 * A meter client, whose Id is generated when it is stored.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.MeterReader.Clients;

public class MeterReaderClient : AggregateRoot<Guid>;
