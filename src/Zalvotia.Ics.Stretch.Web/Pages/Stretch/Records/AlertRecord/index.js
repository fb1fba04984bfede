$(function () {
    var table = $('#AlertTable');
    var closeModal = new abp.ModalManager('/Stretch/Records/StretchRecord/CloseModal');
    closeModal.onResult(function () { load(); });

    function load() {
        fetch('/api/stretch/records?isQualified=0&maxResultCount=1000&isClosed=' + $('#IsClosed').val())
            .then(function (r) { return r.json(); })
            .then(function (result) {
                var tbody = table.find('tbody').empty();
                result.items.forEach(function (record) {
                    $('<tr>').append(
                        $('<td>').text(record.deviceNo),
                        $('<td>').text(record.bridgeNo),
                        $('<td>').text(record.recordTime.replace('T', ' ').substring(0, 16)),
                        $('<td>').text(table.data(record.isClosed ? 'yes' : 'no')),
                        $('<td>').text(record.closerName || ''),
                        $('<td>').text(record.reason || ''),
                        $('<td>').append($('<button type="button" class="btn btn-sm btn-outline-primary">').text(table.data('close'))
                            .click(function () { closeModal.open({ id: record.id }); }))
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
