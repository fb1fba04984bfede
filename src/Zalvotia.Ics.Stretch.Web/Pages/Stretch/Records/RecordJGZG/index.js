$(function () {
    var table = $('#RecordTable');
    var detailModal = new abp.ModalManager('/Stretch/Records/RecordJGZG/DetailModal');
    var editModal = new abp.ModalManager('/Stretch/Records/RecordJGZG/EditModal');
    editModal.onResult(function () { load(); });

    function yesNo(value) {
        return table.data(value ? 'yes' : 'no');
    }

    function load() {
        var end = $('#Filter_EndDate').val();
        var query = $.param({
            startTime: $('#Filter_StartDate').val(),
            endTime: end && end + 'T23:59:59',
            bridgeNo: $('#Filter_BridgeNo').val(),
            isQualified: $('#Filter_IsQualified').val(),
            isClosed: $('#Filter_IsClosed').val(),
            clientId: $('#Filter_ClientId').val(),
            maxResultCount: 1000
        });
        fetch('/api/stretch/records?' + query).then(function (r) { return r.json(); }).then(function (result) {
            var tbody = table.find('tbody').empty();
            result.items.forEach(function (record) {
                $('<tr>').append(
                    $('<td>').text(record.deviceNo),
                    $('<td>').text(record.bridgeNo),
                    $('<td>').text(record.recordTime.replace('T', ' ').substring(0, 16)),
                    $('<td>').text(record.contractingUnit || ''),
                    $('<td>').text(yesNo(record.isQualified)),
                    $('<td>').text(yesNo(record.isClosed)),
                    $('<td>').append(
                        $('<button type="button" class="btn btn-sm btn-outline-primary me-1">').text(table.data('detail'))
                            .click(function () { detailModal.open({ id: record.id }); }),
                        $('<button type="button" class="btn btn-sm btn-outline-secondary">').text(table.data('edit'))
                            .click(function () { editModal.open({ id: record.id }); })
                    )
                ).appendTo(tbody);
            });
        });
    }

    $('#FilterForm').submit(function (e) {
        e.preventDefault();
        load();
    });
    load();
});
